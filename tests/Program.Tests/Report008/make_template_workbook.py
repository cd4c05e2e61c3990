#!/usr/bin/env python3
# Makes the SiteEndpoints template's workbook and thumbnail placeholder (run once from the repo root;
# the outputs are committed). Row 1 of each sheet holds the column titles, row 2 the property paths
# that Set-ExcelFileSheet matches (-RowNumberHeader 2), the report script fills rows from 3 on.
import struct, zipfile, zlib
from xml.sax.saxutils import escape

FOLDER = "002_GarsaTec/Templates/SiteEndpoints/"
SHEETS = [
    ("Parameters", [("Console key", "GSMKey"), ("Site keycode", "SiteKey"), ("Site name", "SiteName"),
                    ("From", "DateFrom"), ("To", "DateTo"), ("Period", "DateString"),
                    ("Generated", "DateReportGeneration")]),
    ("Endpoints", [("Host name", "HostName"), ("Friendly name", "FriendlyPCName"), ("Group", "GroupName"),
                   ("Policy", "PolicyName"), ("Agent version", "AgentVersion"), ("OS", "WindowsFullOS"),
                   ("First seen", "FirstSeen"), ("Last seen", "LastSeen"), ("New in period", "FirstSeenInRange"),
                   ("Infected now", "InfectedNow"), ("Expired", "Expired"), ("Deactivated", "Deactivated"),
                   ("Internal IP", "InternalIP"), ("Last public IP", "LastPublicIP"), ("Current user", "CurrentUser")]),
]
NS = 'xmlns="http://schemas.openxmlformats.org/spreadsheetml/2006/main"'
RNS = 'xmlns:r="http://schemas.openxmlformats.org/officeDocument/2006/relationships"'
PKG = "http://schemas.openxmlformats.org/package/2006/relationships"
DOC = "http://schemas.openxmlformats.org/officeDocument/2006/relationships"
CT = "application/vnd.openxmlformats-officedocument.spreadsheetml"

strings = []
def sst(text):
    if text not in strings:
        strings.append(text)
    return strings.index(text)

def col(i):
    return chr(ord("A") + i)

def sheet_xml(columns):
    rows = ""
    for r, pick in ((1, 0), (2, 1)):
        cells = "".join(f'<c r="{col(i)}{r}" s="{r}" t="s"><v>{sst(c[pick])}</v></c>' for i, c in enumerate(columns))
        rows += f'<row r="{r}">{cells}</row>'
    return (f'<?xml version="1.0" encoding="UTF-8" standalone="yes"?><worksheet {NS} {RNS}>'
            f'<cols><col min="1" max="{len(columns)}" width="20" customWidth="1"/></cols>'
            f'<sheetData>{rows}</sheetData></worksheet>')

parts = {}
for n, (name, columns) in enumerate(SHEETS, 1):
    parts[f"xl/worksheets/sheet{n}.xml"] = sheet_xml(columns)
sheets = "".join(f'<sheet name="{name}" sheetId="{n}" r:id="rId{n}"/>' for n, (name, _) in enumerate(SHEETS, 1))
parts["xl/workbook.xml"] = (f'<?xml version="1.0" encoding="UTF-8" standalone="yes"?><workbook {NS} {RNS}>'
                            f'<sheets>{sheets}</sheets><calcPr calcId="0"/></workbook>')
k = len(SHEETS)
rels = "".join(f'<Relationship Id="rId{n}" Type="{DOC}/worksheet" Target="worksheets/sheet{n}.xml"/>' for n in range(1, k + 1))
rels += f'<Relationship Id="rId{k + 1}" Type="{DOC}/styles" Target="styles.xml"/>'
rels += f'<Relationship Id="rId{k + 2}" Type="{DOC}/sharedStrings" Target="sharedStrings.xml"/>'
parts["xl/_rels/workbook.xml.rels"] = f'<?xml version="1.0" encoding="UTF-8" standalone="yes"?><Relationships xmlns="{PKG}">{rels}</Relationships>'
# cellXfs: 0 plain, 1 titles (bold), 2 property paths (grey italic)
parts["xl/styles.xml"] = (f'<?xml version="1.0" encoding="UTF-8" standalone="yes"?><styleSheet {NS}>'
    '<fonts count="3"><font><sz val="11"/><name val="Calibri"/></font><font><b/><sz val="11"/><name val="Calibri"/></font>'
    '<font><i/><sz val="9"/><color rgb="FF808080"/><name val="Calibri"/></font></fonts>'
    '<fills count="2"><fill><patternFill patternType="none"/></fill><fill><patternFill patternType="gray125"/></fill></fills>'
    '<borders count="1"><border><left/><right/><top/><bottom/><diagonal/></border></borders>'
    '<cellStyleXfs count="1"><xf numFmtId="0" fontId="0" fillId="0" borderId="0"/></cellStyleXfs>'
    '<cellXfs count="3"><xf numFmtId="0" fontId="0" fillId="0" borderId="0" xfId="0"/>'
    '<xf numFmtId="0" fontId="1" fillId="0" borderId="0" xfId="0" applyFont="1"/>'
    '<xf numFmtId="0" fontId="2" fillId="0" borderId="0" xfId="0" applyFont="1"/></cellXfs>'
    '<cellStyles count="1"><cellStyle name="Normal" xfId="0" builtinId="0"/></cellStyles></styleSheet>')
items = "".join(f"<si><t>{escape(s)}</t></si>" for s in strings)
parts["xl/sharedStrings.xml"] = (f'<?xml version="1.0" encoding="UTF-8" standalone="yes"?>'
                                 f'<sst {NS} count="{2 * sum(len(c) for _, c in SHEETS)}" uniqueCount="{len(strings)}">{items}</sst>')
parts["docProps/core.xml"] = ('<?xml version="1.0" encoding="UTF-8" standalone="yes"?><cp:coreProperties '
    'xmlns:cp="http://schemas.openxmlformats.org/package/2006/metadata/core-properties" '
    'xmlns:dc="http://purl.org/dc/elements/1.1/"><dc:title>Site endpoints</dc:title></cp:coreProperties>')
parts["_rels/.rels"] = (f'<?xml version="1.0" encoding="UTF-8" standalone="yes"?><Relationships xmlns="{PKG}">'
    f'<Relationship Id="rId1" Type="{DOC}/officeDocument" Target="xl/workbook.xml"/>'
    '<Relationship Id="rId2" Type="http://schemas.openxmlformats.org/package/2006/relationships/metadata/core-properties" '
    'Target="docProps/core.xml"/></Relationships>')
overrides = "".join(f'<Override PartName="/xl/worksheets/sheet{n}.xml" ContentType="{CT}.worksheet+xml"/>' for n in range(1, k + 1))
parts["[Content_Types].xml"] = ('<?xml version="1.0" encoding="UTF-8" standalone="yes"?>'
    '<Types xmlns="http://schemas.openxmlformats.org/package/2006/content-types">'
    '<Default Extension="rels" ContentType="application/vnd.openxmlformats-package.relationships+xml"/>'
    '<Default Extension="xml" ContentType="application/xml"/>'
    f'<Override PartName="/xl/workbook.xml" ContentType="{CT}.sheet.main+xml"/>{overrides}'
    f'<Override PartName="/xl/styles.xml" ContentType="{CT}.styles+xml"/>'
    f'<Override PartName="/xl/sharedStrings.xml" ContentType="{CT}.sharedStrings+xml"/>'
    '<Override PartName="/docProps/core.xml" ContentType="application/vnd.openxmlformats-package.core-properties+xml"/></Types>')

order = ["[Content_Types].xml", "_rels/.rels", "docProps/core.xml", "xl/workbook.xml", "xl/_rels/workbook.xml.rels",
         "xl/styles.xml", "xl/sharedStrings.xml"] + [f"xl/worksheets/sheet{n}.xml" for n in range(1, k + 1)]
with zipfile.ZipFile(FOLDER + "Spreadsheets/SiteEndpoints.xlsx", "w", zipfile.ZIP_DEFLATED) as z:
    for name in order:
        z.writestr(zipfile.ZipInfo(name, (2024, 1, 1, 0, 0, 0)), parts[name], zipfile.ZIP_DEFLATED)

def chunk(kind, data):
    return struct.pack(">I", len(data)) + kind + data + struct.pack(">I", zlib.crc32(kind + data))
# a blank 64x64 grey placeholder
raw = b"".join(b"\x00" + b"\xe0" * 64 for _ in range(64))
png = b"\x89PNG\r\n\x1a\n" + chunk(b"IHDR", struct.pack(">IIBBBBB", 64, 64, 8, 0, 0, 0, 0)) + chunk(b"IDAT", zlib.compress(raw, 9)) + chunk(b"IEND", b"")
open(FOLDER + "Thumbnail.png", "wb").write(png)
