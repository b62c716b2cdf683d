using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using CommunicationDll;
using MPControlInterface;
using Xunit;

namespace MPControl.Tests
{
    public class MPAeroBarTests
    {
        public MPAeroBarTests()
        {
            // Start does the setup once per process and returns at once on later calls.
            ProgramFixture.Start();
        }

        /// <summary>
        /// One CommDll on the device stand-in's port, as the windows open it, and the events of
        /// every worker on it as "PORT3 ModelChg MP563x".
        /// </summary>
        private sealed class Line : IDisposable
        {
            private readonly DeviceStandIn m_pDevice;
            private readonly List<MPAeroBar> m_pBars = new List<MPAeroBar>();
            private readonly List<string> m_pEvents = new List<string>();
            /// <summary>
            /// A field, not a property, because the bar and box constructors take it by ref, which
            /// C# does not allow on a property.
            /// </summary>
            public CommDll Comm = new CommDll();

            public Line(string sArgs)
            {
                m_pDevice = new DeviceStandIn(sArgs);
                // 19200 baud, 8 data bits, no parity, one stop bit and no handshake; both connect
                // steps must succeed before any bar is added.
                Assert.True(Comm.Connection(m_pDevice.PortName, BaudRate.BR19200, DataBits.DB8, Parity.None, StopBits.One, Handshake.None));
                Assert.True(Comm.Connect());
            }

            public MPAeroBar AddBar(MP5601Port ePort)
            {
                // Every bar gets the same CommDll by ref. Its worker is a background thread, so it
                // cannot keep the test process alive if EndThread is never reached.
                MPAeroBar pBar = new MPAeroBar(ref Comm) { Port = ePort };
                // The sender, event and data form one line, for example PORT3, ModelChg and MP563x
                // make "PORT3 ModelChg MP563x".
                pBar.AeroBarNewDataMessage += (s, e, d) => Add(((MPAeroBar)s).Port + " " + e + " " + d);
                new Thread(pBar.SendNextCommand) { IsBackground = true }.Start();
                m_pBars.Add(pBar);
                return pBar;
            }

            /// <summary>
            /// Events are raised on the worker threads while the test thread reads, so every access
            /// takes the same lock.
            /// </summary>
            public void Add(string sEvent)
            {
                lock (m_pEvents) { m_pEvents.Add(sEvent); }
            }

            public int Count(string sEvent)
            {
                // Counting is by prefix, so "PORTNONE ModelChg" matches every model event whatever
                // data follows.
                lock (m_pEvents) { return m_pEvents.Count(s => s.StartsWith(sEvent)); }
            }

            /// <summary>
            /// Waits until iCount events start with sEvent; returns the data of the last one.
            /// </summary>
            public string WaitFor(string sEvent, int iCount = 1)
            {
                Stopwatch pWatch = Stopwatch.StartNew();
                // Polls every 20 ms and gives up after 10 seconds; the assert below then fails
                // with the full event list.
                while (Count(sEvent) < iCount && pWatch.ElapsedMilliseconds < 10000)
                {
                    Thread.Sleep(20);
                }
                lock (m_pEvents)
                {
                    // Count takes the same lock again, which a C# lock allows on the thread that
                    // already holds it.
                    Assert.True(Count(sEvent) >= iCount, sEvent + " not in: " + string.Join(" | ", m_pEvents));
                    // Returns what follows the prefix, trimmed: "BOX InputPowerChg 24.0,23.8" with
                    // prefix "BOX InputPowerChg" gives "24.0,23.8".
                    return m_pEvents.Last(s => s.StartsWith(sEvent)).Substring(sEvent.Length).Trim();
                }
            }

            public void Dispose()
            {
                m_pBars.ForEach(p => p.EndThread());
                Comm.Disconnect();
                m_pDevice.Dispose();
            }
        }

        [Fact]
        public void BarOnTheLine()
        {
            using (Line pLine = new Line(""))
            {
                MPAeroBar pBar = pLine.AddBar(MP5601Port.PORTNONE);
                pBar.SendMpAeroBarMessage(BarCommands.GET_BAR_MODEL, "");
                pLine.WaitFor("PORTNONE ModelChg MP5645_N");
                Assert.Equal(BarModels.MP5645_N, pBar.BarModel);

                pBar.SendMpAeroBarMessage(BarCommands.GET_DEBUG_DATA, "");
                // The debug reply is expected to carry twelve comma-separated fields.
                Assert.Equal(12, pLine.WaitFor("PORTNONE DeBugChg").Split(',').Length);
                pLine.WaitFor("PORTNONE AlrmStateChg ALL_OK");

                // After a SET the bar's new value comes back through the matching GET.
                pBar.SendMpAeroBarMessage(BarCommands.SET_ALARM_TEST, true.ToString());
                pLine.WaitFor("PORTNONE AlrmStateChg ALARM_TEST");
                pLine.WaitFor("PORTNONE AlmCodeChg 1");
                Assert.Equal(1, pBar.AlarmCode);
                pBar.SendMpAeroBarMessage(BarCommands.SET_REMOTE_PWM_CALIBRATED, "75");
                pLine.WaitFor("PORTNONE OutputChg 75");
                pBar.SendMpAeroBarMessage(BarCommands.SET_ENTER_EXIT_STANDBY, true.ToString());
                pLine.WaitFor("PORTNONE StandByChg StandBy");
                Assert.Equal(BarModes.StandBy, pBar.Mode);

                // An unchanged model is reported again only when asked with false, or
                // MPControlFrm would loop ModelChg -> refresh -> GET_BAR_MODEL.
                pBar.SendMpAeroBarMessage(BarCommands.GET_BAR_MODEL, "");
                pBar.SendMpAeroBarMessage(BarCommands.GET_FIMWARE_VERSION, "");
                pLine.WaitFor("PORTNONE FWVersion V2.10");
                // Waiting for the firmware version, which was sent after the repeated model
                // request, gives that request time to be answered; the count must still be 1
                // because the model did not change.
                Assert.Equal(1, pLine.Count("PORTNONE ModelChg"));
                pBar.SendMpAeroBarMessage(BarCommands.GET_BAR_MODEL, "", false);
                pLine.WaitFor("PORTNONE ModelChg", 2);

                // The status timer asks on its own, here for the sensor of a feedback model.
                pBar.AutoStatusUpdateInterval = 1;
                pBar.AutoStatusUpdateEnable = true;
                pLine.WaitFor("PORTNONE SensorChg 512");
            }
        }

        [Fact]
        public void BarsBehindTheBoxShareTheLineWithTheBox()
        {
            using (Line pLine = new Line("--box 1,3=MP563x,5 --model MP5645_A"))
            {
                // As MpPwrDistibutionBxFrm: the box and each bar on one CommDll.
                MP5601InterfaceBox pBox = new MP5601InterfaceBox(ref pLine.Comm) { TimeOutInterval = 1000 };
                pBox.MP5601NewDataMessage += (s, e, d) => pLine.Add("BOX " + e + " " + d);
                // Both handlers are registered on the same event, so each box event must show up
                // twice, once per prefix.
                pBox.MP5601NewDataMessage += (s, e, d) => pLine.Add("SECOND " + e);
                new Thread(pBox.SendNextCommand) { IsBackground = true }.Start();
                // Ended bars give their reply callback slot back; CommDll has ten.
                for (int i = 0; i < 12; i++)
                {
                    // Twelve is more than the ten slots, so the three AddBar calls below only work
                    // if every ended bar gave its slot back.
                    new MPAeroBar(ref pLine.Comm).EndThread();
                }
                MPAeroBar pBar3 = pLine.AddBar(MP5601Port.PORT3);
                MPAeroBar pBar5 = pLine.AddBar(MP5601Port.PORT5);
                MPAeroBar pBar2 = pLine.AddBar(MP5601Port.PORT2);

                pBox.SendMp5601Message(MP5601Commands.READ_BARS_IN_ATTACHED, MP5601Port.PORTNONE, "");
                pLine.WaitFor("BOX BarsAttachedChg");
                pLine.WaitFor("SECOND BarsAttachedChg");
                // ConnectedPorts is indexed by the port's enum value: port 3 is attached and port
                // 2 is not.
                Assert.True(pBox.ConnectedPorts[(int)MP5601Port.PORT3] && !pBox.ConnectedPorts[(int)MP5601Port.PORT2]);

                // Requests for two bars are interleaved, and each reply must reach its own bar:
                // port 5's gain is set to 7 while port 3 still reports 1.
                pBar3.SendMpAeroBarMessage(BarCommands.GET_BAR_MODEL, "");
                pBar5.SendMpAeroBarMessage(BarCommands.GET_BAR_MODEL, "");
                pBar5.SendMpAeroBarMessage(BarCommands.SET_SENSOR_INPUT_GAIN, "7");
                pBar3.SendMpAeroBarMessage(BarCommands.GET_SENSOR_INPUT_GAIN, "");
                pLine.WaitFor("PORT3 ModelChg MP563x");
                pLine.WaitFor("PORT5 ModelChg MP5645_A");
                pLine.WaitFor("PORT5 GainChg 7");
                pLine.WaitFor("PORT3 GainChg 1");

                // The box's own answers: no bar in standby (reported inverted), none in alarm,
                // then port 5 in alarm test, which is neither of the two bits the box reports
                // (bit 1, bit 0); the input voltages in tenths of a volt.
                pBox.SendMp5601Message(MP5601Commands.READ_BARS_IN_STANDBY, MP5601Port.PORTNONE, "");
                pBox.SendMp5601Message(MP5601Commands.READ_BARS_IN_ALARM, MP5601Port.PORTNONE, "");
                pBox.SendMp5601Message(MP5601Commands.READ_POWER_INPUT, MP5601Port.PORTNONE, "");
                Assert.Equal("1,1", pLine.WaitFor("BOX BarsInStandbyChg"));
                Assert.Equal("0,0", pLine.WaitFor("BOX BarsInAlarmChg"));
                Assert.Equal("24.0,23.8", pLine.WaitFor("BOX InputPowerChg"));
                pBar5.SendMpAeroBarMessage(BarCommands.SET_ALARM_TEST, true.ToString());
                pLine.WaitFor("PORT5 AlrmStateChg ALARM_TEST");
                pBox.SendMp5601Message(MP5601Commands.READ_BARS_IN_ALARM, MP5601Port.PORTNONE, "");
                // The second alarm report (count 2) must still be "0,0" after port 5 enters alarm
                // test.
                Assert.Equal("0,0", pLine.WaitFor("BOX BarsInAlarmChg", 2));

                // No bar answers on port 2.
                pBar2.SendMpAeroBarMessage(BarCommands.GET_BAR_MODEL, "");
                // With no bar on port 2 the request ends in an Error event, and the model stays
                // UNKNOWN.
                pLine.WaitFor("PORT2 Error");
                Assert.Equal(BarModels.UNKNOWN, pBar2.BarModel);
                // Line.Dispose ends only the bars, so the box's thread is ended here.
                pBox.EndThread();
            }
        }

        [Fact]
        public void EveryCommandHasItsOwnThreeLetterWireCode()
        {
            // Two fixed examples pin the tables to known codes before the full check.
            Assert.Equal("GCF", Program.GetMPAeroBarCommand(BarCommands.GET_BAR_MODEL));
            Assert.Equal("IDN", Program.GetMP5601Command(MP5601Commands.IDENTIFICATION));
            // Every value from 0 up to, but not including, the NONE or NUM_OF_COMMANDS sentinel is
            // looked up; this relies on the enums counting up from 0 without gaps.
            string[] sBar = Enumerable.Range(0, (int)BarCommands.NONE).Select(i => Program.GetMPAeroBarCommand((BarCommands)i)).ToArray();
            string[] sBox = Enumerable.Range(0, (int)MP5601Commands.NUM_OF_COMMANDS).Select(i => Program.GetMP5601Command((MP5601Commands)i)).ToArray();
            foreach (string[] sCodes in new[] { sBar, sBox })
            {
                Assert.All(sCodes, s => Assert.Equal(3, s.Length));
                // A distinct count equal to the full count means no two commands share a code.
                Assert.Equal(sCodes.Length, sCodes.Distinct().Count());
            }
        }
    }
}
