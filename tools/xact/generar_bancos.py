#!/usr/bin/env python3
"""Generador de los bancos XACT de Ant General (MotorAudio.xgs, Banco Wave.xwb,
Banco Sonido.xsb) como marcadores de posicion SILENCIOSOS: cada cue que nombra
el codigo reproduce la misma onda PCM muda de 0,1 s (22050 Hz, mono, 16 bits).
Las disposiciones binarias siguen al lector XACT de MonoGame 3.8.3
(MonoGame.Framework/Audio/Xact/AudioEngine.cs, WaveBank.cs, SoundBank.cs, XactSound.cs).
Uso: python3 tools/xact/generar_bancos.py   (escribe en AntGeneral/Content/Audio/).
Solo hace falta volver a ejecutarlo si cambian las cues; los tres ficheros van en el repositorio."""
import os
import struct

SALIDA = os.path.join(os.path.dirname(os.path.abspath(__file__)), "..", "..", "AntGeneral", "Content", "Audio")
CATEGORIAS = ["Global", "Default", "Music", "Menu", "Fx"]  # Global/Default/Music: las fijas de XACT
CUES = {"Musica02": "Music", "Musica04": "Music", "Victoria": "Music", "Derrota": "Music",
        "MenuMover": "Menu", "MenuSeleccionar": "Menu", "UnidadAndar": "Fx", "UnidadAtacar": "Fx",
        "UnidadDistancia": "Fx", "UnidadRecoger": "Fx", "UnidadCurar": "Fx"}
BANCO_WAVE = b"Banco Wave"
MUESTRAS = 2205  # 0,1 s a 22050 Hz
VOL_0DB = 0xB4   # volumen XACT codificado de 0 dB


def cabecera(magia, version_formato):
    # magia, version de la herramienta, version de formato, crc (no se comprueba), fecha, plataforma
    return magia + struct.pack("<HHHIIB", 46, version_formato, 0, 0, 0, 1)


def xgs():
    nombres = b"".join(n.encode() + b"\0" for n in CATEGORIAS)
    cats = 77  # tamano de la cabecera
    fin = cats + 10 * len(CATEGORIAS) + len(nombres)
    datos = cabecera(b"XGSF", 42) + struct.pack("<7H", len(CATEGORIAS), 0, 0, 0, 0, 0, 0)
    # cats, vars, ?, indice de nombres de cat, ?, indice de nombres de var, nombres de cat, nombres de var, rpc, dsp, dsp
    datos += struct.pack("<11I", cats, fin, 0, 0, 0, 0, cats + 10 * len(CATEGORIAS), fin, 0, 0, 0)
    for i, nombre in enumerate(CATEGORIAS):
        padre = 0xFFFF if i == 0 else (0 if i < 3 else 1)
        # max. instancias (sin limite), fundidos, flags, padre, volumen, visibilidad (publica; Music = musica de fondo)
        datos += struct.pack("<BHHBHBB", 0xFF, 0, 0, 0, padre, VOL_0DB, 2 | (nombre == "Music"))
    return datos + nombres


def xsb():
    cues = list(CUES)
    nombres = b"".join(c.encode() + b"\0" for c in cues)
    banco, simples = 74 + 64, 74 + 64 + 64
    tabla_nombres = simples + 5 * len(cues)
    sonidos = tabla_nombres + len(nombres)
    sonido_de = {cat: sonidos + 12 * i for i, cat in enumerate(CATEGORIAS)}
    datos = cabecera(b"SDBK", 43)
    # cues simples, complejas, ?, total, bancos de ondas, sonidos, longitud de nombres, ?
    datos += struct.pack("<4HB3H", len(cues), 0, 0, len(cues), 1, len(CATEGORIAS), len(nombres), 0)
    datos += struct.pack("<10I", simples, 0, tabla_nombres, 0, 0, 0, banco, 0, 0, sonidos)
    datos += b"Banco Sonido".ljust(64, b"\0") + BANCO_WAVE.ljust(64, b"\0")
    datos += b"".join(struct.pack("<BI", 0, sonido_de[CUES[c]]) for c in cues) + nombres
    for i in range(len(CATEGORIAS)):
        # sonido simple: flags, categoria, volumen, tono, prioridad, filtro, pista 0 del banco de ondas 0
        datos += struct.pack("<BHBhBHHB", 0, i, VOL_0DB, 0, 0, 0, 0, 0)
    return datos


def xwb():
    pcm = bytes(2 * MUESTRAS)
    formato = 0 | 1 << 2 | 22050 << 5 | 2 << 23 | 1 << 31  # PCM, mono, 22050 Hz, alineacion 2, 16 bits
    datos_banco, meta, ondas = 52, 52 + 96, 52 + 96 + 24
    datos = b"WBND" + struct.pack("<II", 46, 44)
    # segmentos: datos del banco, metadatos, tablas de busqueda, nombres, ondas
    datos += struct.pack("<10I", datos_banco, 96, meta, 24, ondas, 0, ondas, 0, ondas, len(pcm))
    # flags (en memoria), entradas, nombre, tamano de metadatos, de nombres, alineacion, formato compacto, fecha
    datos += struct.pack("<II64sIIIIQ", 0, 1, BANCO_WAVE, 24, 0, 4, 0, 0)
    # duracion << 4 | flags, formato, desplazamiento, longitud, inicio y longitud del bucle
    datos += struct.pack("<IIIIII", MUESTRAS << 4, formato, 0, len(pcm), 0, 0)
    return datos + pcm


os.makedirs(SALIDA, exist_ok=True)
for nombre, contenido in (("MotorAudio.xgs", xgs()), ("Banco Wave.xwb", xwb()), ("Banco Sonido.xsb", xsb())):
    with open(os.path.join(SALIDA, nombre), "wb") as f:
        f.write(contenido)
