#!/usr/bin/env python3
"""Stand-in for the device on the other end of the serial line (tests and manual runs only).

It answers either as one ionizer bar (MP5645 family) or as the MP5601 power distribution box with
bars on some of its eight ports. It talks on stdin/stdout, one byte at a time, and is run under
socat so that the program under test sees a pseudo terminal:

  socat pty,raw,echo=0,link=/dev/ttyUSB_<name> EXEC:'python3 -u stubs/device_stub.py <args>'

Mono's SerialPort.Open on that pty needs LD_PRELOAD=stubs/ptyioctl.so. socat reads ',' and ':' in an
address as separators, so inside EXEC they are written '\\,' and '\\:', e.g.
  socat pty,raw,echo=0,link=/dev/ttyUSB_box EXEC:'python3 -u stubs/device_stub.py --box 1\\,3\\,5'
(tests/DeviceStandIn.cs does that escaping itself).
Once it reads the line it writes "device_stub: ready" to stderr (DeviceStandIn waits for that).

Arguments:
  (none)                  one bar on the line, model MP5645_N (BarModels number 2)
  --model NAME            model of every bar: a BarModels name (MP5645, MP5645_, MP5645_N, MP5645_A,
                          MP5320A, MP563x, UNKNOWN) or its number
  --box 1,3=MP563x,5      act as the MP5601 box with bars on ports 1, 3 and 5 (port 3 of model
                          MP563x, the others of --model); --box "" is a box with no bars

Wire format (STX = 0x02, ETX = 0x03; codes are Program.cs's BarCommands / MP5601Commands tables):
  Bar request:   STX + 3-letter code + data + ETX. Booleans arrive as 1/0 ("True"/"False" accepted too).
                 Bytes outside STX..ETX are ignored.
  Bar reply:     STX + the same code + data + ETX, written at once, nothing after ETX.
                 GET data: GCF model number (decimal); GBY, GFK 0/1; GFD "freq,balance"; GFW text;
                 DBG the 12 BarStatusFieldNames fields joined by ",", ALARM_STATE and ALARM_CODE in
                 hex (e.g. FFF0); STA status in hex (1 standby, 5 feedback, FF otherwise);
                 GER alarm code (decimal); GFL the flash text set by SFL; other GETs a number.
                 A SET stores its data and answers its code with no data (acknowledge).
                 ATS 1 sets ALARM_TEST (0xFFF0) with alarm code 0x01; ATS 0 sets ALL_OK, code 0.
                 Unknown codes get no answer.
  Box request:   own commands "XXX\\n" (a CR before the LF is ignored);
                 send-to-port "<p>" + bar request + "\\n", p = (int)MP5601Port = port number - 1 (0..7).
  Box reply:     "XXX" + data + "\\r\\n": IDN text, VER text, BBY / ALM decimal bit masks of the bars in
                 standby / in alarm (bit n-1 for port n), BAR hex mask with a SET bit for each port
                 WITHOUT a bar (ports 1,3,5 -> "EA"), ADC "F0,EE" (24.0 V and 23.8 V, hex tenths).
                 Other box commands (CNT, TST, ...) get no answer.
                 A send-to-port frame is answered by that port's bar with its plain bar reply (no port
                 number, no line end); a port with no bar gives no answer.
  The program tells replies apart by its TranceiverBuffer.UserData: each exchange is one request and
  the reply that follows it, and box replies start with the box code while bar replies start with STX.
"""
import os
import sys

STX = 0x02
ETX = 0x03

MODELS = {"MP5645": 0, "MP5645_": 1, "MP5645_N": 2, "MP5645_A": 3, "MP5320A": 4, "MP563x": 14, "UNKNOWN": 15}
ALARM_TEST = 0xFFF0
ALARM_TEST_CODE = 0x01
IDENTIFICATION = "MP5601 Power Distribution Box"
BOX_VERSION = "3.02"
INPUT_VOLTAGES = "F0,EE"

# Wire code -> name of the Bar attribute that a GET reads or a SET writes.
GETS = {"GPD": "pulser", "GPW": "uncal_output", "APW": "output", "GPC": "pulse_count",
        "RPW": "pulse_width", "GSP": "set_point", "GIF": "filter", "GIG": "gain", "GIS": "sensor",
        "GFW": "firmware", "GFL": "flash", "GBY": "standby", "GFK": "feedback"}
SETS = {"PWM": "uncal_output", "AWM": "output", "SPD": "pulser", "SPC": "pulse_count",
        "SPW": "pulse_width", "SSP": "set_point", "SIF": "filter", "SIG": "gain",
        "SFL": "flash", "CAL": "calibration", "FBI": "flash_properties"}
FLAGS = {"SBY": "standby", "SFK": "feedback", "RMT": "remote", "BOF": "balance_offset"}


def model_number(sText):
    """BarModels number of a name or a number given as text."""
    if sText in MODELS:
        return MODELS[sText]
    return int(sText)


def flag(sData):
    """1 for "1"/"True", 0 otherwise."""
    return 1 if sData.strip().lower() in ("1", "true") else 0


class Bar:
    """One bar's state; answer() takes a request (code, data) and returns the reply data or None."""

    def __init__(self, iModel):
        self.model = iModel
        self.standby = 0
        self.feedback = 0
        self.remote = 0
        self.balance_offset = 0
        self.output = "60"
        self.uncal_output = "50"
        self.frequency = "30"
        self.balance = "0.0"
        self.pulser = "0"
        self.pulse_count = "0"
        self.pulse_width = "0"
        self.gain = "1"
        self.filter = "2"
        self.set_point = "100"
        self.sensor = "512"
        self.calibration = "0,100,0,100"
        self.flash = "30,0.0,60"
        self.flash_properties = ""
        self.firmware = "V2.10"
        self.alarm_state = 0
        self.alarm_code = 0

    def in_alarm(self):
        return self.alarm_state not in (0x0000, 0x0001)

    def debug_data(self):
        """The 12 GET_DEBUG_DATA fields in BarStatusFieldNames order."""
        return ",".join([self.frequency, self.balance, str(self.feedback), "40", self.uncal_output,
                         "24.0", "0.35", "0", "%X" % self.alarm_state, "%X" % self.alarm_code,
                         "7.0", "-7.0"])

    def answer(self, sCode, sData):
        if sCode == "GCF":
            return str(self.model)
        if sCode == "DBG":
            return self.debug_data()
        if sCode == "GFD":
            return self.frequency + "," + self.balance
        if sCode == "GER":
            return str(self.alarm_code)
        if sCode == "STA":
            return "1" if self.standby else ("5" if self.feedback else "FF")
        if sCode in GETS:
            return str(getattr(self, GETS[sCode]))
        if sCode == "SFD":
            sParts = sData.split(",")
            self.frequency = sParts[0].strip()
            if len(sParts) > 1:
                self.balance = sParts[1].strip()
        elif sCode == "ATS":
            if flag(sData):
                self.alarm_state, self.alarm_code = ALARM_TEST, ALARM_TEST_CODE
            else:
                self.alarm_state, self.alarm_code = 0, 0
        elif sCode in FLAGS:
            setattr(self, FLAGS[sCode], flag(sData))
        elif sCode in SETS:
            setattr(self, SETS[sCode], sData.strip())
        elif sCode != "RST":
            return None
        return ""


def bar_reply(pBar, pFrame):
    """Reply bytes for one bar frame (the bytes between STX and ETX), or None."""
    sFrame = pFrame.decode("latin-1")
    if pBar is None or len(sFrame) < 3:
        return None
    sData = pBar.answer(sFrame[:3], sFrame[3:])
    if sData is None:
        return None
    return bytes([STX]) + (sFrame[:3] + sData).encode("latin-1") + bytes([ETX])


def box_reply(pBars, pLine):
    """Reply bytes for one line sent to the box (without its line end), or None."""
    if len(pLine) >= 2 and pLine[:1].isdigit() and pLine[1] == STX:
        iEnd = pLine.find(bytes([ETX]))
        if iEnd < 0:
            return None
        return bar_reply(pBars.get(int(pLine[:1]) + 1), pLine[2:iEnd])
    sCode = pLine.decode("latin-1")[:3]
    if sCode == "IDN":
        sData = IDENTIFICATION
    elif sCode == "VER":
        sData = BOX_VERSION
    elif sCode == "BBY":
        sData = str(sum(1 << (p - 1) for p, b in pBars.items() if b.standby))
    elif sCode == "ALM":
        sData = str(sum(1 << (p - 1) for p, b in pBars.items() if b.in_alarm()))
    elif sCode == "BAR":
        sData = "%02X" % sum(1 << (p - 1) for p in range(1, 9) if p not in pBars)
    elif sCode == "ADC":
        sData = INPUT_VOLTAGES
    else:
        return None
    return (sCode + sData + "\r\n").encode("latin-1")


def parse_args(pArgs):
    """Returns (bBox, {port: Bar}); a single bar sits at key 0."""
    sModel = "MP5645_N"
    sBox = None
    i = 0
    while i < len(pArgs):
        if pArgs[i] == "--model" and i + 1 < len(pArgs):
            sModel = pArgs[i + 1]
        elif pArgs[i] == "--box" and i + 1 < len(pArgs):
            sBox = pArgs[i + 1]
        else:
            sys.exit("usage: device_stub.py [--model NAME] [--box 1,3=MODEL,5]")
        i += 2
    if sBox is None:
        return False, {0: Bar(model_number(sModel))}
    pBars = {}
    for sPort in filter(None, sBox.split(",")):
        sNumber, _, sPortModel = sPort.partition("=")
        iPort = int(sNumber)
        if not 1 <= iPort <= 8:
            sys.exit("port out of range 1..8: " + sPort)
        pBars[iPort] = Bar(model_number(sPortModel or sModel))
    return True, pBars


def main():
    bBox, pBars = parse_args(sys.argv[1:])
    pBuffer = bytearray()
    bInFrame = False
    sys.stderr.write("device_stub: ready\n")
    while True:
        pByte = os.read(0, 1)
        if not pByte:
            break
        iByte = pByte[0]
        pReply = None
        if bBox:
            if iByte == 0x0A:
                pReply = box_reply(pBars, bytes(pBuffer).replace(b"\r", b""))
                pBuffer.clear()
            else:
                pBuffer.append(iByte)
        elif iByte == STX:
            bInFrame = True
            pBuffer.clear()
        elif bInFrame and iByte == ETX:
            bInFrame = False
            pReply = bar_reply(pBars[0], bytes(pBuffer))
        elif bInFrame:
            pBuffer.append(iByte)
        if pReply:
            os.write(1, pReply)


if __name__ == "__main__":
    main()
