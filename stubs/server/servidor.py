#!/usr/bin/env python3
"""Stand-in for TrainCAD's web server (the project's own server can't be had here).

It serves, from datos.json and the folders beside it, the three SOAP services (ConectaPHP,
ConectaPHP3, ConectaPHP4) and the pages changepass.php, getSummary.php, getDocuments.php,
repositorio/FILE and historialAlumno.php. It keeps what it is sent while it runs: changed
passwords and results.

The plug-in's URLs stay as written: this server is also the HTTP proxy the plug-in goes through
(http_proxy=http://127.0.0.1:PORT). A CONNECT is answered by the server itself, which ends TLS
with servidor.crt, signed by ca.crt, for the hosts the plug-in names.

Usage: python3 servidor.py [PORT]   (default 8765; listens on 127.0.0.1 only)
"""
import base64
import datetime
import html
import json
import os
import ssl
import sys
import threading
import urllib.parse
import xml.etree.ElementTree as ET
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from xml.sax.saxutils import escape

AQUI = os.path.dirname(os.path.abspath(__file__))
SOAP_ENV = "http://schemas.xmlsoap.org/soap/envelope/"

with open(os.path.join(AQUI, "datos.json"), encoding="utf-8") as f:
    DATOS = json.load(f)
ALUMNOS = {a["id"]: a for a in DATOS["alumnos"]}
RESULTADOS = []          # {id, materia, ejercicio (1-based), tiempo, nota, fecha}
CERROJO = threading.Lock()


def leer(ruta):
    with open(os.path.join(AQUI, ruta), "rb") as f:
        return f.read()


def numero(texto):
    return float(str(texto).strip().replace(",", "."))


# ---- what the services do -------------------------------------------------------------

def compruebaUsuario(userInfo):
    alumno = ALUMNOS.get((userInfo.get("ID") or "").strip())
    if alumno is None or alumno["clave"] != (userInfo.get("Clave") or ""):
        return {"ID": userInfo.get("ID") or "", "Existe": 0}
    return {"ID": alumno["id"], "Existe": 1, "Nombre": alumno["nombre"], "Apellido1": alumno["apellido1"],
            "Apellido2": alumno["apellido2"], "Correo": alumno["correo"]}


def listamaterias(usuario):
    return ";".join(ALUMNOS.get(usuario, {}).get("materias", []))


def mejorNota(usuario, materia, ejercicio):
    notas = [r["nota"] for r in RESULTADOS if (r["id"], r["materia"], r["ejercicio"]) == (usuario, materia, ejercicio)]
    return max(notas, default=0.0)


def descargaMateria(materia, usuario):
    with CERROJO:
        return [{"Nombre": e["nombre"], "Archivo": leer(e["dibujo"]), "Solucion": leer(e["solucion"]),
                 "Nota": mejorNota(usuario, materia, i + 1)}
                for i, e in enumerate(DATOS["materias"].get(materia, []))]


def cargoResultados(id, materia, ejercicio, tiempo, nota):
    try:
        resultado = {"id": id, "materia": materia, "ejercicio": int(ejercicio), "tiempo": numero(tiempo),
                     "nota": numero(nota), "fecha": datetime.datetime.now().strftime("%Y-%m-%d %H:%M")}
    except ValueError:
        return 0
    if id not in ALUMNOS or materia not in DATOS["materias"]:
        return 0
    with CERROJO:
        RESULTADOS.append(resultado)
    return 1


def resumen(usuario):
    """A row per subject of the student: attempts, passed attempts and minutes spent."""
    with CERROJO:
        filas = []
        for materia in ALUMNOS.get(usuario, {}).get("materias", []):
            suyos = [r for r in RESULTADOS if r["id"] == usuario and r["materia"] == materia]
            filas.append({"materia": materia, "intentos": len(suyos),
                          "correctos": sum(1 for r in suyos if r["nota"] >= 5),
                          "tiempos": "%.2f" % sum(r["tiempo"] for r in suyos)})
        return filas


def cambiaClave(op, np, id):
    with CERROJO:
        alumno = ALUMNOS.get(id)
        if alumno is None or alumno["clave"] != op:
            return "-1"
        alumno["clave"] = np
        return "1"


def historial(usuario):
    alumno = ALUMNOS.get(usuario)
    if alumno is None:
        return "<html><body><p>Alumno desconocido.</p></body></html>"
    with CERROJO:
        filas = "".join("<tr><td>%s</td><td>%s</td><td>%d</td><td>%s</td><td>%.2f</td></tr>" % (
            html.escape(r["fecha"]), html.escape(r["materia"]), r["ejercicio"], r["nota"], r["tiempo"])
            for r in RESULTADOS if r["id"] == usuario)
    return ("<html><head><meta charset=\"utf-8\"><title>Historial de %s</title></head><body>"
            "<h1>%s %s %s</h1><table border=\"1\"><tr><th>Fecha</th><th>Materia</th><th>Ejercicio</th>"
            "<th>Nota</th><th>Minutos</th></tr>%s</table></body></html>") % (
        html.escape(usuario), html.escape(alumno["nombre"]), html.escape(alumno["apellido1"]),
        html.escape(alumno["apellido2"]), filas)


SERVICIOS = {
    "ConectaPHP": {"CompruebaUsuario": lambda p: compruebaUsuario(p["userInfo"])},
    "ConectaPHP3": {"listamaterias": lambda p: listamaterias(p["usuario"]),
                    "DescargaMateria": lambda p: descargaMateria(p["materia"], p["usuario"])},
    "ConectaPHP4": {"cargoResultados": lambda p: cargoResultados(p["id"], p["materia"], p["ejercicio"],
                                                                 p["tiempo"], p["nota"])},
}


# ---- SOAP 1.1, document/literal wrapped --------------------------------------------------

def local(etiqueta):
    return etiqueta.rsplit("}", 1)[-1]


def valor(elemento):
    """An element with children becomes a dict of them, one without, its text."""
    if len(elemento) == 0:
        return elemento.text or ""
    return {local(h.tag): valor(h) for h in elemento}


def xml(nombre, v):
    """The only array the services return is of MyArchivosEjer; bytes go as base64Binary."""
    if isinstance(v, list):
        return "<%s>%s</%s>" % (nombre, "".join(xml("MyArchivosEjer", x) for x in v), nombre)
    if isinstance(v, dict):
        return "<%s>%s</%s>" % (nombre, "".join(xml(k, x) for k, x in v.items()), nombre)
    if isinstance(v, bytes):
        v = base64.b64encode(v).decode()
    return "<%s>%s</%s>" % (nombre, escape(str(v)), nombre)


def soap(servicio, cuerpo):
    metodos = SERVICIOS[servicio]
    peticion = next(iter(ET.fromstring(cuerpo).find("{%s}Body" % SOAP_ENV)))
    metodo = local(peticion.tag)
    if metodo not in metodos:
        raise KeyError(metodo)
    resultado = metodos[metodo](valor(peticion) if len(peticion) else {})
    return ('<?xml version="1.0" encoding="utf-8"?><soap:Envelope xmlns:soap="%s"><soap:Body>'
            '<%sResponse xmlns="urn:%s">%s</%sResponse></soap:Body></soap:Envelope>') % (
        SOAP_ENV, metodo, servicio, xml(metodo + "Result", resultado), metodo)


def fallo(texto):
    return ('<?xml version="1.0" encoding="utf-8"?><soap:Envelope xmlns:soap="%s"><soap:Body><soap:Fault>'
            '<faultcode>soap:Client</faultcode><faultstring>%s</faultstring></soap:Fault></soap:Body>'
            '</soap:Envelope>') % (SOAP_ENV, escape(texto))


# ---- HTTP, proxy and TLS ------------------------------------------------------------------

class Manejador(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"

    def log_message(self, formato, *args):
        sys.stderr.write("servidor: " + (formato % args) + "\n")

    def responde(self, codigo, cuerpo, tipo="text/html; charset=utf-8"):
        if isinstance(cuerpo, str):
            cuerpo = cuerpo.encode("utf-8")
        self.send_response(codigo)
        self.send_header("Content-Type", tipo)
        self.send_header("Content-Length", str(len(cuerpo)))
        self.end_headers()
        self.wfile.write(cuerpo)

    def do_CONNECT(self):
        self.send_response(200, "Connection established")
        self.end_headers()
        self.wfile.flush()
        contexto = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
        contexto.load_cert_chain(os.path.join(AQUI, "servidor.crt"), os.path.join(AQUI, "servidor.key"))
        try:
            seguro = contexto.wrap_socket(self.connection, server_side=True)
        except (ssl.SSLError, OSError) as e:
            self.log_message("TLS: %s", e)
            self.close_connection = True
            return
        try:
            Manejador(seguro, self.client_address, self.server)
        finally:
            seguro.close()
        self.close_connection = True

    def peticion(self):
        url = urllib.parse.urlsplit(self.path)
        largo = int(self.headers.get("Content-Length") or 0)
        return url.path, urllib.parse.parse_qs(url.query), self.rfile.read(largo)

    def do_GET(self):
        ruta, consulta, _ = self.peticion()
        if ruta == "/compcad/servicios/AdminCAD/historialAlumno.php":
            return self.responde(200, historial(consulta.get("id", [""])[0]))
        if ruta.startswith("/TRAINCAD/repositorio/"):
            archivo = urllib.parse.unquote(ruta[len("/TRAINCAD/repositorio/"):])
            if archivo in [d["archivo"] for d in DATOS["documentos"]]:
                return self.responde(200, leer(os.path.join("repositorio", archivo)), "application/octet-stream")
        self.responde(404, "No encontrado")

    def do_POST(self):
        ruta, _, cuerpo = self.peticion()
        formulario = {k: v[0] for k, v in urllib.parse.parse_qs(cuerpo.decode("utf-8"), keep_blank_values=True).items()}
        servicio = os.path.splitext(os.path.basename(ruta))[0]
        if ruta.startswith("/TrainCAD/") and servicio in SERVICIOS:
            try:
                return self.responde(200, soap(servicio, cuerpo), "text/xml; charset=utf-8")
            except (KeyError, ET.ParseError, StopIteration, AttributeError) as e:
                return self.responde(500, fallo("Peticion no valida: %s" % e), "text/xml; charset=utf-8")
        if ruta == "/portal/changepass.php":
            return self.responde(200, cambiaClave(formulario.get("op", ""), formulario.get("np", ""),
                                                  formulario.get("id", "")), "text/plain")
        if ruta == "/compcad/getSummary.php":
            return self.responde(200, json.dumps(resumen(formulario.get("id", ""))), "application/json")
        if ruta == "/compcad/getDocuments.php":
            filas = [{"id": i + 1, "titulo": d["titulo"], "enlace": "Descargar", "archivo": d["archivo"]}
                     for i, d in enumerate(DATOS["documentos"])]
            return self.responde(200, json.dumps(filas), "application/json")
        self.responde(404, "No encontrado")


if __name__ == "__main__":
    puerto = int(sys.argv[1]) if len(sys.argv) > 1 else 8765
    servidor = ThreadingHTTPServer(("127.0.0.1", puerto), Manejador)
    servidor.daemon_threads = True
    print("servidor: listening on 127.0.0.1:%d" % puerto, flush=True)
    servidor.serve_forever()
