/*
 * Drives the running plugin from both sides through the shared PluginFixture: each test plays the
 * Stream Deck application by sending key events, plays the panel software by sending XML state,
 * and then waits for the setTitle, setImage, showAlert or showOk messages or the panel commands
 * that should follow. Every test here shares one plugin and one panel listener, so each test that
 * disconnects the panel starts it again before it ends. Marks taken before a step limit each wait
 * to what came after that step, and keys get distinct names so that their messages do not mix.
 */
using System;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace GalveRia.Tests
{
    // One test a job, through Program.Main as the Stream Deck application and the panel software reach it.
    [Collection("Plugin")]
    public class PluginTests
    {
        private readonly PluginFixture fx;

        /// <summary>
        /// xUnit hands each test here the same fixture instance, so the plugin, its panel
        /// connection and the fixture's own key carry over from test to test.
        /// </summary>
        public PluginTests(PluginFixture fixture)
        {
            fx = fixture;
        }

        [Fact]
        public void Start_RegistersWithTheHostAndAnswersAKey()
        {
            // The fixture read the registration as the first WebSocket message, before any key
            // event, after passing registerPlugin and this UUID as the plugin's start arguments.
            Assert.Equal("registerPlugin", fx.Registration.GetProperty("event").GetString());
            Assert.Equal(PluginFixture.PluginUuid, fx.Registration.GetProperty("uuid").GetString());

            // Even with the panel connected, as the fixture leaves it, a new key is expected to
            // get an alert as well as a title and an image; each is awaited on its own, so their
            // order is not checked here.
            int mark = fx.Send("willAppear", "start", (int)Commands.SET_PROGRAM_SOURCE, "1");
            fx.WaitFor(mark, "showAlert", "start");
            fx.WaitFor(mark, "setTitle", "start");
            fx.WaitFor(mark, "setImage", "start");
        }

        [Fact]
        public void WillAppear_AlertsDrawsTheKeyThenConnectsAndShowsOk()
        {
            // Taking the panel away first lets the appearance below be the one that meets a
            // missing panel; the panel mark is taken before the listener restarts so that the
            // greeting sent on reconnecting is counted.
            fx.DisconnectPanel();
            int panelMark = fx.PanelMark();
            fx.StartPanel();

            int mark = fx.Send("willAppear", "appear", (int)Commands.SET_PROGRAM_SOURCE, "1");
            fx.WaitFor(mark, "setTitle", "appear");
            // Waiting for setTitle guarantees at least one message for this key, and the first of
            // them must be the alert, so the key alerts before it is drawn.
            Assert.Equal("showAlert", fx.Messages(mark, null, "appear")[0].GetProperty("event").GetString());
            fx.WaitForPanel(panelMark, "<VERSION>streamdeck</VERSION>");
            fx.WaitFor(mark, "showOk", "appear");
        }

        [Fact]
        public void DidReceiveSettings_RedrawsTheKeyForItsNewValue()
        {
            // Appear waits until the plugin has handled this key, so the state below cannot race
            // its first drawing; ST 1 equal to the key's value 31 is expected to turn it Red.
            int mark = fx.Appear("settings", Commands.SET_PROGRAM_SOURCE, "31");
            fx.SendPanel("<STATETREE><ST ID=\"1\">31</ST><ST ID=\"57\">0</ST></STATETREE>");
            fx.WaitForColour(mark, "settings", "Red");

            // The new value 32 no longer matches ST 1 at 31 from the last state, so the key is
            // expected Grey and retitled without any new panel state.
            mark = fx.Send("didReceiveSettings", "settings", (int)Commands.SET_PROGRAM_SOURCE, "32");
            fx.WaitForColour(mark, "settings", "Grey");
            fx.WaitForTitle(mark, "settings", "32\n");
        }

        [Fact]
        public void KeyUp_SendsTheKeysCommandToThePanel()
        {
            // For a preview-source key with value 2, a press is expected to reach the panel as
            // command 1 carrying that same value.
            fx.Appear("press", Commands.SET_PREVIEW_SOURCE, "2");
            int panelMark = fx.PanelMark();
            fx.Send("keyUp", "press", (int)Commands.SET_PREVIEW_SOURCE, "2");
            fx.WaitForPanel(panelMark, "<COMMAND ID='1'>2</COMMAND>");
        }

        [Fact]
        public void KeyUp_Me2MacroKeyFirstTurnsMe2NamesOnWhenTheyAreOff()
        {
            // Holds the key type sent with each press of the macro key.
            int macro = (int)Commands.SET_ME2_NAMES_SRC;
            // This key only signals that a state has been applied: its colour flips as ST 1
            // matches or leaves 41, and the ME2 names state rides in the same message.
            int mark = fx.Appear("me2sync", Commands.SET_PROGRAM_SOURCE, "41");
            fx.Appear("me2macro", Commands.SET_ME2_NAMES_SRC, "3");
            fx.Appear("me2names", Commands.ME2_NAMES_BTN_PRESSED, "1");

            // With PS 37 at 0, the macro key is expected to send command 240 with 0 before its own
            // command 242.
            fx.SendPanel("<STATETREE><ST ID=\"1\">41</ST><PS ID=\"37\">0</PS></STATETREE>");
            fx.WaitForColour(mark, "me2sync", "Red");
            int panelMark = fx.PanelMark();
            fx.Send("keyUp", "me2macro", macro, "3");
            int sent = fx.WaitForPanel(panelMark, "<COMMAND ID='242'>3</COMMAND>");
            // Take keeps only the messages before the 242 command, proving that 240 with 0 came
            // first; if panelMark is 10 and 242 lands at 12, Take(2) checks messages 10 and 11.
            Assert.Contains("<COMMAND ID='240'>0</COMMAND>", fx.PanelMessages(panelMark).Take(sent - panelMark));

            // the ME2 names key itself sends only its own command
            panelMark = fx.PanelMark();
            fx.Send("keyUp", "me2names", (int)Commands.ME2_NAMES_BTN_PRESSED, "1");
            sent = fx.WaitForPanel(panelMark, "<COMMAND ID='240'>1</COMMAND>");
            Assert.DoesNotContain("<COMMAND ID='240'>0</COMMAND>", fx.PanelMessages(panelMark).Take(sent - panelMark));

            mark = fx.Mark();
            // PS 37 is now 1; waiting for the signal key to go Grey confirms that the plugin has
            // applied this message before the macro key is pressed again.
            fx.SendPanel("<STATETREE><ST ID=\"1\">42</ST><PS ID=\"37\">1</PS></STATETREE>");
            fx.WaitForColour(mark, "me2sync", "Grey");
            panelMark = fx.PanelMark();
            fx.Send("keyUp", "me2macro", macro, "3");
            sent = fx.WaitForPanel(panelMark, "<COMMAND ID='242'>3</COMMAND>");
            Assert.DoesNotContain("<COMMAND ID='240'>0</COMMAND>", fx.PanelMessages(panelMark).Take(sent - panelMark));
        }

        [Fact]
        public void KeyUp_WithNoPanelConnectedShowsAnAlert()
        {
            // The key appears while the panel is still connected, so Appear's wait on the fixture
            // key's press can succeed.
            fx.Appear("nopanel", Commands.SET_PREVIEW_SOURCE, "3");
            // DisconnectPanel returns just after a reconnection attempt, which leaves a full timer
            // period for the press below.
            fx.DisconnectPanel();
            try
            {
                int mark = fx.Send("keyUp", "nopanel", (int)Commands.SET_PREVIEW_SOURCE, "3");
                // well before the plugin's next reconnection attempt, which alerts every key
                fx.WaitFor(mark, "showAlert", "nopanel", timeout: 700);

                // the next attempt closes the failed one's socket, and destroying the client closes its own
                Socket failed = PanelSocketClientFactory.Instance.getSocket(PluginFixture.SocketId).m_clientSocket;
                // Polls every 20 ms for up to three seconds until the next reconnection attempt
                // has closed the failed attempt's socket.
                for (DateTime end = DateTime.Now.AddSeconds(3); !failed.SafeHandle.IsClosed && DateTime.Now < end; Thread.Sleep(20)) { }
                Assert.True(failed.SafeHandle.IsClosed);
                Thread.Sleep(100);
                // The socket is read again so that the check below covers the one the client holds
                // now, after the attempt that closed the earlier one.
                failed = PanelSocketClientFactory.Instance.getSocket(PluginFixture.SocketId).m_clientSocket;
                PanelSocketClientFactory.Instance.DestroySocket(PluginFixture.SocketId);
                Assert.True(failed.SafeHandle.IsClosed);
            }
            finally
            {
                // This runs even when an assertion fails, so later tests find the panel listening
                // and the plugin connected; the mark comes before StartPanel so that the greeting
                // is not missed.
                int panelMark = fx.PanelMark();
                fx.StartPanel();
                fx.WaitForPanel(panelMark, "<VERSION>streamdeck</VERSION>");
            }
        }

        [Fact]
        public void PanelState_ProgramPreviewAndTransitionKeysFollowIt()
        {
            // Six keys of different types share each panel message below, so one state drives all
            // of them.
            int mark = fx.Appear("program", Commands.SET_PROGRAM_SOURCE, "11");
            fx.Appear("preview", Commands.SET_PREVIEW_SOURCE, "12");
            fx.Appear("auto", Commands.DO_AUTO_TRANSITION, "0");
            fx.Appear("ftb", Commands.ME2_FTB_BTN_PRESSED, "0");
            fx.Appear("mix", Commands.MIX_BTN_PRESSED, "0");
            fx.Appear("effect", Commands.EFFECT_BTN_PRESSED, "0");

            // The device list names each source position; titles are expected as position and name
            // broken after the seventh character, so position 11 named Left becomes "11: Lef", a
            // line break, and "t".
            fx.SendPanel("<SOURCEDEVICELIST><DV POSITION=\"11\">Left</DV><DV POSITION=\"12\">Right</DV></SOURCEDEVICELIST>"
                + "<STATETREE><ST ID=\"1\">11</ST><ST ID=\"2\">12</ST><ST ID=\"57\">0</ST><ST ID=\"60\">1</ST><ST ID=\"403\">0</ST></STATETREE>");
            // Each wait scans every message since the mark, so the order of these checks need not
            // match the order in which the plugin sends them.
            fx.WaitForColour(mark, "program", "Red");
            fx.WaitForTitle(mark, "program", "11: Lef\nt");
            fx.WaitForColour(mark, "preview", "Orange");
            fx.WaitForTitle(mark, "preview", "12: Rig\nht");
            fx.WaitForColour(mark, "auto", "Grey");
            fx.WaitForTitle(mark, "auto", "Auto");
            fx.WaitForColour(mark, "ftb", "Grey");
            fx.WaitForColour(mark, "mix", "Orange");
            fx.WaitForColour(mark, "effect", "Grey");

            mark = fx.Mark();
            // This snapshot renames both sources and moves ST 1 to 13, so the key for source 11
            // goes Grey yet still shows the new name Wide for its own position.
            fx.SendPanel("<SOURCEDEVICELIST><DV POSITION=\"11\">Wide</DV><DV POSITION=\"12\">Close</DV></SOURCEDEVICELIST>"
                + "<STATETREE><ST ID=\"1\">13</ST><ST ID=\"2\">12</ST><ST ID=\"57\">1</ST><ST ID=\"60\">0</ST><ST ID=\"403\">1</ST></STATETREE>");
            fx.WaitForColour(mark, "program", "Grey");
            fx.WaitForTitle(mark, "program", "11: Wid\ne");
            fx.WaitForColour(mark, "preview", "Red");
            fx.WaitForTitle(mark, "preview", "12: Clo\nse");
            fx.WaitForColour(mark, "auto", "Red");
            fx.WaitForColour(mark, "ftb", "Red");
            fx.WaitForColour(mark, "mix", "Grey");
            fx.WaitForColour(mark, "effect", "Red");
        }

        /// <summary>
        /// Each row gives an overlay key's command and the three state IDs it is expected to read:
        /// on-air, source index and background.
        /// </summary>
        [Theory]
        [InlineData(1, Commands.TOGGLE_OVERLAY1, 44, 47, 62)]
        [InlineData(2, Commands.TOGGLE_OVERLAY2, 45, 48, 63)]
        [InlineData(3, Commands.TOGGLE_OVERLAY3, 46, 49, 64)]
        [InlineData(4, Commands.TOGGLE_OVERLAY4, 223, 226, 332)]
        [InlineData(5, Commands.TOGGLE_OVERLAY5, 224, 227, 333)]
        [InlineData(6, Commands.TOGGLE_OVERLAY6, 225, 228, 334)]
        public void PanelState_KeyLightsShowTheirKeyAndItsSource(int key, Commands command, int onAir, int sourceIndex, int background)
        {
            string sources = "<SOURCEDEVICELIST><DV POSITION=\"1\">Logo</DV><DV POSITION=\"2\">Ticker</DV></SOURCEDEVICELIST>";
            string name = "light" + key;
            // Every row uses value 0, so the overlay is chosen by the command alone.
            int mark = fx.Appear(name, command, "0");

            // With all four IDs at 0 the key is expected Green, and source index 0 names the
            // device at position 1, Logo.
            fx.SendPanel(sources + "<STATETREE><ST ID=\"57\">0</ST><ST ID=\"" + onAir + "\">0</ST><ST ID=\"" + background + "\">0</ST><ST ID=\"" + sourceIndex + "\">0</ST></STATETREE>");
            fx.WaitForColour(mark, name, "Green");
            fx.WaitForTitle(mark, name, "Logo");

            mark = fx.Mark();
            fx.SendPanel("<STATETREE><ST ID=\"57\">0</ST><ST ID=\"" + background + "\">1</ST></STATETREE>");
            fx.WaitForColour(mark, name, "Orange");

            mark = fx.Mark();
            // Source index 1 maps to position 2, Ticker, from a device list sent two messages
            // earlier, so the plugin must keep that list between messages.
            fx.SendPanel("<STATETREE><ST ID=\"" + onAir + "\">1</ST><ST ID=\"" + sourceIndex + "\">1</ST></STATETREE>");
            fx.WaitForColour(mark, name, "Red");
            fx.WaitForTitle(mark, name, "Ticker");
        }

        [Fact]
        public void MacroNameKeys_TakeTheirTitlesFromTheMemoriesList()
        {
            int mark = fx.Appear("macro1", Commands.SET_ME2_NAMES_SRC, "1");
            fx.Appear("macro2", Commands.SET_ME2_NAMES_SRC, "2");

            // A macro key with value n reads the entry with INDEX n − 1: value 1 takes INDEX 0,
            // Opening, in Blue, and value 2 takes INDEX 1, whose -1 is shown as none in Grey.
            fx.SendPanel("<MEMORIESLIST><BI INDEX=\"0\">Opening</BI><BI INDEX=\"1\">-1</BI></MEMORIESLIST>");
            fx.WaitForTitle(mark, "macro1", "Opening");
            fx.WaitForColour(mark, "macro1", "Blue");
            fx.WaitForTitle(mark, "macro2", "none");
            fx.WaitForColour(mark, "macro2", "Grey");
        }

        [Fact]
        public void DeviceKeys_ShowTheirCategoryOrangeWhenSelected()
        {
            int mark = fx.Appear("device1", Commands.SET_DEVICE_SELECTION, "1");
            fx.Appear("device5", Commands.SET_DEVICE_SELECTION, "5");

            // Device key 1 takes the only category entry, Sony; key 5 has none and is expected to
            // show CG and 1 on two lines; PS 0 at 99 leaves both Grey.
            fx.SendPanel("<CATEGORYLIST><BI BTNIMG=\"btnimages/plugins/PTPlugin/Sony\">Sony</BI></CATEGORYLIST><STATETREE><PS ID=\"0\">99</PS></STATETREE>");
            fx.WaitForTitle(mark, "device1", "Sony");
            fx.WaitForColour(mark, "device1", "Grey");
            fx.WaitForTitle(mark, "device5", "CG\n1");
            fx.WaitForColour(mark, "device5", "Grey");

            mark = fx.Mark();
            // PS 0 set to 1 is expected to select device key 1, turning it Orange.
            fx.SendPanel("<STATETREE><PS ID=\"0\">1</PS><ST ID=\"57\">0</ST></STATETREE>");
            fx.WaitForColour(mark, "device1", "Orange");
        }

        [Fact]
        public void PixPadKeys_ShowTheMenuItemOfTheirIndexOnTheFlexLevel()
        {
            int mark = fx.Appear("pixpad1", Commands.FLEX_BTN_PRESSED, "1");
            fx.Appear("pixpad2", Commands.FLEX_BTN_PRESSED, "2");

            // In these cases a pixpad key with value n on level L reads MENUINDEX L × 12 + n − 1:
            // with PS 1 at 0, key 1 gets 0, Camera, shown Green as a DV entry, and key 2 gets 1,
            // Clip A, shown Red as a BI entry.
            fx.SendPanel("<MENU><DV MENUINDEX=\"0\">Camera</DV><BI MENUINDEX=\"1\" BTNIMG=\"btnimages/defaults/clip\">Clip A</BI><BI MENUINDEX=\"12\">Level 1</BI></MENU>"
                + "<STATETREE><PS ID=\"1\">0</PS><PS ID=\"3\">2</PS></STATETREE>");
            fx.WaitForTitle(mark, "pixpad1", "Camera");
            fx.WaitForColour(mark, "pixpad1", "Green");
            fx.WaitForTitle(mark, "pixpad2", "Clip A");
            fx.WaitForColour(mark, "pixpad2", "Red");

            mark = fx.Mark();
            // PS 1 at 1 moves key 1 to MENUINDEX 12, Level 1, from the menu sent before.
            fx.SendPanel("<STATETREE><PS ID=\"1\">1</PS><ST ID=\"57\">0</ST></STATETREE>");
            fx.WaitForTitle(mark, "pixpad1", "Level 1");

            // an item's menu index stands over its store index
            mark = fx.Mark();
            // This message carries a MENU and no state, yet both titles are expected to change, so
            // menu contents alone must trigger a redraw.
            fx.SendPanel("<MENU><BI MENUINDEX=\"12\" INDEX=\"0\">Stored</BI><DV MENUINDEX=\"13\" INDEX=\"1\">Deck</DV></MENU>");
            fx.WaitForTitle(mark, "pixpad1", "Stored");
            fx.WaitForTitle(mark, "pixpad2", "Deck");
        }

        [Fact]
        public void WhileConnected_ThePluginPingsThePanelAndRedrawsFromItsAnswer()
        {
            // Waiting for the title and pausing briefly let the plugin settle before the test
            // watches for a ping.
            int mark = fx.Appear("ping", Commands.SET_PROGRAM_SOURCE, "91");
            fx.WaitFor(mark, "setTitle", "ping");
            Thread.Sleep(100);

            int panelMark = fx.PanelMark();
            // The plugin is expected to ping on its own within three seconds as command 71 with
            // value 4; the state sent back stands as its answer.
            fx.WaitForPanel(panelMark, "<COMMAND ID='71'>4</COMMAND>", 3000);
            mark = fx.Mark();
            fx.SendPanel("<STATETREE><ST ID=\"1\">91</ST><ST ID=\"57\">0</ST></STATETREE>");
            fx.WaitForColour(mark, "ping", "Red");

            // the socket's own ping ends with one NUL, as every message does
            panelMark = fx.PanelMark();
            PanelSocketClientFactory.Instance.getSocket(PluginFixture.SocketId).SendPing();
            int sent = fx.WaitForPanel(panelMark, "<PING>1</PING>");
            Thread.Sleep(100);
            // ReadPanel splits on NUL, so a second NUL right after the ping would show up as an
            // empty message; the 100 ms pause gives such a message time to arrive.
            Assert.DoesNotContain("", fx.PanelMessages(sent));
        }
    }
}
