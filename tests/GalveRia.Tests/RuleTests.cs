/*
 * Checks how StateManager.ParseXML joins, splits and reads the panel's XML, and how button titles
 * come out once panel data is sent over a socket. The ParseXML tests feed strings straight into
 * their own StateManager under a random connection id and read back the current state, panel state
 * and lists. The socket and title tests go through the PluginFixture shared by the "Plugin"
 * collection instead. Each of those steps takes a mark first and waits only for titles that come
 * after it.
 */
using System;
using System.Linq;
using System.Threading;
using Xunit;

namespace GalveRia.Tests
{
    // The rules that the jobs rest on: how the panel's messages are framed and parsed, and how titles are laid out.
    [Collection("Plugin")]
    public class RuleTests
    {
        private readonly PluginFixture fx;
        /// <summary>
        /// xUnit builds a new RuleTests for every test, so each test starts from an empty
        /// StateManager with no half-read message or earlier state.
        /// </summary>
        private readonly StateManager stateManager = new StateManager();
        /// <summary>
        /// ParseXML keeps its unfinished input per connection id, so every parse in a test must
        /// pass this same id to continue one stream.
        /// </summary>
        private readonly string socketId = Guid.NewGuid().ToString();

        public RuleTests(PluginFixture fixture)
        {
            fx = fixture;
        }

        [Fact]
        public void ParseXML_WaitsForTheRestOfASplitMessage()
        {
            // With no closing NUL the message is held back and 0 is returned, as if nothing had
            // changed.
            Assert.Equal(0, stateManager.ParseXML("<STATETREE><ST ID=\"1\">51</ST>", socketId));
            // another connection's whole message, in between, is not joined to this one's part
            Assert.Equal(1, stateManager.ParseXML("<STATETREE><ST ID=\"1\">61</ST><ST ID=\"57\">0</ST></STATETREE>", Guid.NewGuid().ToString()));
            // The NUL ends this connection's message, so the held start and this rest are parsed
            // together and 1 is returned.
            Assert.Equal(1, stateManager.ParseXML("<ST ID=\"57\">0</ST></STATETREE>\0", socketId));
            // 51 comes from this connection's first part; the other connection's 61 is not in it.
            Assert.Equal(51, stateManager.GetCurState().ProgramSource);
        }

        [Fact]
        public void ParseXML_EachStateKeepsWhatTheLastOneHadAndLeavesItAsItWas()
        {
            // The first message sets values that the second one never mentions.
            stateManager.ParseXML("<STATETREE><ST ID=\"1\">71</ST><ST ID=\"3\">255</ST><ST ID=\"268\">4</ST><ST ID=\"269\">5</ST>"
                + "<ST ID=\"270\">6</ST><ST ID=\"66\">Wipe</ST><ST ID=\"340\">Mix</ST></STATETREE>", socketId);
            State first = stateManager.GetCurState();
            // Only the program source and aux-key node 283 are sent here; the rest must carry
            // over.
            stateManager.ParseXML("<STATETREE><ST ID=\"1\">72</ST><ST ID=\"283\">1</ST></STATETREE>", socketId);
            State next = stateManager.GetCurState();

            // 255, the three key rates and both effect images all come from the first message.
            Assert.Equal(255, next.BackgroundColor);
            Assert.Equal(new[] { 4.0, 5.0, 6.0 }, new[] { next.Key4TransRate, next.Key5TransRate, next.Key6TransRate });
            Assert.Equal(new[] { "Wipe", "Mix" }, new[] { next.CurEffectBtnFlexImg, next.CurEffectBtnFlexImgME1 });
            // Node 283 set to 1 turns on aux key (1, 1) in the new state.
            Assert.True(next.GetAuxKeyState(1, 1));
            // The earlier State object still reads false, so the second parse built a new State
            // and left the first one unchanged.
            Assert.False(first.GetAuxKeyState(1, 1));
        }

        [Fact]
        public void ParseXML_ReturnsWhatChanged()
        {
            // A change to a state node alone returns 1.
            Assert.Equal(1, stateManager.ParseXML("<STATETREE><ST ID=\"1\">52</ST><ST ID=\"57\">0</ST></STATETREE>", socketId));
            // A change to a panel-state node alone returns 2.
            Assert.Equal(2, stateManager.ParseXML("<STATETREE><PS ID=\"0\">2</PS><PS ID=\"1\">0</PS></STATETREE>", socketId));
            // The same values again return 0.
            Assert.Equal(0, stateManager.ParseXML("<STATETREE><ST ID=\"1\">52</ST><PS ID=\"0\">2</PS></STATETREE>", socketId));
            // State and panel state both changing return 3.
            Assert.Equal(3, stateManager.ParseXML("<STATETREE><ST ID=\"1\">53</ST><PS ID=\"0\">3</PS></STATETREE>", socketId));
            // a change in the long-named nodes counts though the short-named ones after it change nothing
            Assert.Equal(3, stateManager.ParseXML("<STATETREE><STATE ID=\"1\">54</STATE><ST ID=\"1\">54</ST>"
                + "<PANELSTATE ID=\"0\">4</PANELSTATE><PS ID=\"0\">4</PS></STATETREE>", socketId));
        }

        [Fact]
        public void ParseXML_ReplacesEachList()
        {
            // Each list starts out with two entries.
            stateManager.ParseXML("<CATEGORYLIST><BI>Cat A</BI><BI>Cat B</BI></CATEGORYLIST>"
                + "<SOURCEDEVICELIST><DV POSITION=\"1\">Dev A</DV><DV POSITION=\"2\">Dev B</DV></SOURCEDEVICELIST>"
                + "<MEMORIESLIST><BI INDEX=\"0\">Mem A</BI><BI INDEX=\"1\">Mem B</BI></MEMORIESLIST>"
                + "<MENU><BI MENUINDEX=\"0\">Menu A</BI><BI MENUINDEX=\"1\">Menu B</BI></MENU>", socketId);
            // Each list is sent again with one entry, so the second entry must go.
            stateManager.ParseXML("<CATEGORYLIST><BI>Cat C</BI></CATEGORYLIST>"
                + "<SOURCEDEVICELIST><DV POSITION=\"1\">Dev C</DV></SOURCEDEVICELIST>"
                + "<MEMORIESLIST><BI INDEX=\"0\">Mem C</BI></MEMORIESLIST>"
                + "<MENU><BI MENUINDEX=\"0\">Menu C</BI></MENU>", socketId);

            Assert.Equal(new[] { "Cat C" }, stateManager.GetCategoryList().Select(item => item.ItemName));
            Assert.Equal(new[] { "Dev C" }, stateManager.GetSrcDeviceList().Select(device => device.ItemName));
            Assert.Equal("Mem C", stateManager.GetMemoriesList()[0].ItemName);
            // The memories list keeps its second slot but empties its name, while the other lists
            // shrink to one entry.
            Assert.Null(stateManager.GetMemoriesList()[1].ItemName);
            Assert.Equal(new[] { "Menu C" }, stateManager.GetCurMenu().Cast<ButtonItem>().Select(item => item.ItemName));

            // two whole messages in one read: each later list stands
            stateManager.ParseXML("<CATEGORYLIST><BI>Cat D</BI></CATEGORYLIST><SOURCEDEVICELIST><DV POSITION=\"1\">Dev D</DV></SOURCEDEVICELIST>"
                + "<MEMORIESLIST><BI INDEX=\"0\">Mem D</BI></MEMORIESLIST><MENU><BI MENUINDEX=\"0\">Menu D</BI></MENU>\0"
                + "<CATEGORYLIST><BI>Cat E</BI></CATEGORYLIST><SOURCEDEVICELIST><DV POSITION=\"1\">Dev E</DV></SOURCEDEVICELIST>"
                + "<MEMORIESLIST><BI INDEX=\"0\">Mem E</BI></MEMORIESLIST><MENU><BI MENUINDEX=\"0\">Menu E</BI></MENU>\0", socketId);
            // Only the E lists stay after the read, so the D message was replaced by the later
            // one.
            Assert.Equal(new[] { "Cat E" }, stateManager.GetCategoryList().Select(item => item.ItemName));
            Assert.Equal(new[] { "Dev E" }, stateManager.GetSrcDeviceList().Select(device => device.ItemName));
            Assert.Equal("Mem E", stateManager.GetMemoriesList()[0].ItemName);
            Assert.Equal(new[] { "Menu E" }, stateManager.GetCurMenu().Cast<ButtonItem>().Select(item => item.ItemName));
        }

        [Theory]
        [InlineData("BUTTONITEM", "DEVICE", "STATE", "PANELSTATE")]
        [InlineData("BI", "DV", "ST", "PS")]
        public void ParseXML_ReadsLongAndShortNodeNames(string buttonItem, string device, string state, string panelState)
        {
            // Each node name carries its own length as its value (5 or 2 for the state, 10 or 2
            // for the panel state), so the asserts below can tell which spelling was read.
            stateManager.ParseXML("<CATEGORYLIST><" + buttonItem + ">Cat " + buttonItem + "</" + buttonItem + "></CATEGORYLIST>"
                + "<MEMORIESLIST><" + buttonItem + " INDEX=\"0\">Mem " + buttonItem + "</" + buttonItem + "></MEMORIESLIST>"
                + "<SOURCEDEVICELIST><" + device + " POSITION=\"7\">Dev " + device + "</" + device + "></SOURCEDEVICELIST>"
                + "<MENU><" + device + " MENUINDEX=\"0\">Menu " + device + "</" + device + "><" + buttonItem + " MENUINDEX=\"1\">Menu " + buttonItem + "</" + buttonItem + "></MENU>"
                + "<STATETREE><" + state + " ID=\"1\">" + state.Length + "</" + state + "><" + panelState + " ID=\"0\">" + panelState.Length + "</" + panelState + "></STATETREE>", socketId);

            Assert.Equal("Cat " + buttonItem, stateManager.GetCategoryList().Single().ItemName);
            Assert.Equal("Mem " + buttonItem, stateManager.GetMemoriesList()[0].ItemName);
            Assert.Equal(7, stateManager.GetSrcDeviceList().Single().DevPosition);
            Assert.Equal(new[] { "Menu " + device, "Menu " + buttonItem }, stateManager.GetCurMenu().Cast<ButtonItem>().Select(item => item.ItemName));
            // A device node inside MENU is kept as a Device, though it is read through ButtonItem
            // like the rest.
            Assert.IsType<Device>(stateManager.GetCurMenu()[0]);
            // The state node's ID 1 sets ProgramSource.
            Assert.Equal(state.Length, stateManager.GetCurState().ProgramSource);
            Assert.Equal(panelState.Length, stateManager.GetCurPanelState().GetCategorySelected(1));
        }

        [Fact]
        public void PanelSocket_TakesNulEndedMessagesWholeKeepsTheNextOnesStartDropsShortOnesAndRemovesWhatXmlForbids()
        {
            // The item at menu index 0 on this button must come out as the title "Split".
            int mark = fx.Appear("framing", Commands.FLEX_BTN_PRESSED, "1");

            // a first read too short to pass on alone; the message counts once its NUL arrives
            fx.SendPanelRaw("<MENU><BI MENUINDEX=\"0\">Sp");
            // The pause lets the first send come in by itself before the rest follows.
            Thread.Sleep(200);
            fx.SendPanelRaw("lit\u0001</BI></MENU><STATETREE><PS ID=\"1\">0</PS><PS ID=\"3\">0</PS></STATETREE>\0");
            fx.WaitForTitle(mark, "framing", "Split");

            mark = fx.Mark();
            // This item has no MENUINDEX attribute.
            fx.SendPanel("<MENU><BI>Short name</BI></MENU>");
            Thread.Sleep(200);
            fx.SendPanel("<MENU><BI MENUINDEX=\"0\">After</BI></MENU>");
            fx.WaitForTitle(mark, "framing", "After");
            // The item without MENUINDEX, wrapped at 7 characters, must never have shown up as
            // this button's title.
            Assert.DoesNotContain(fx.Messages(mark, "setTitle", "framing"), message => fx.Title(message) == "Short n\name");

            // a read that ends one message and starts the next; the next one counts once its rest arrives
            mark = fx.Mark();
            // "First" ends here, and "Sec" starts the next message before its NUL arrives.
            fx.SendPanelRaw("<MENU><BI MENUINDEX=\"0\">First</BI></MENU>\0<MENU><BI MENUINDEX=\"0\">Sec");
            Thread.Sleep(200);
            fx.SendPanelRaw("ond</BI></MENU>\0");
            fx.WaitForTitle(mark, "framing", "Second");
        }

        [Fact]
        public void Titles_WrapAt7And14CharactersCutAt21AndFrameASelectedItem()
        {
            // Memories 0 to 3 go to these four buttons, giving names of 7, 14, 21 and 22
            // characters.
            int mark = fx.Appear("title7", Commands.SET_ME2_NAMES_SRC, "1");
            fx.Appear("title14", Commands.SET_ME2_NAMES_SRC, "2");
            fx.Appear("title21", Commands.SET_ME2_NAMES_SRC, "3");
            fx.Appear("title22", Commands.SET_ME2_NAMES_SRC, "4");
            fx.Appear("selected", Commands.FLEX_BTN_PRESSED, "1");

            fx.SendPanel("<MEMORIESLIST><BI INDEX=\"0\">Seven77</BI><BI INDEX=\"1\">Fourteen chars</BI>"
                + "<BI INDEX=\"2\">Twenty-one characters</BI><BI INDEX=\"3\">Twenty-two characters!</BI></MEMORIESLIST>"
                + "<MENU><BI MENUINDEX=\"0\" BTNIMG=\"btnimages/defaults/transitions/Wipe\">Wipe</BI></MENU>"
                + "<STATETREE><PS ID=\"1\">0</PS><PS ID=\"3\">1</PS></STATETREE>");
            fx.WaitForTitle(mark, "title7", "Seven77");
            // 14 characters split into two lines of 7.
            fx.WaitForTitle(mark, "title14", "Fourtee\nn chars");
            // 21 characters fill three lines of 7.
            fx.WaitForTitle(mark, "title21", "Twenty-\none cha\nracters");
            // The 22nd character "!" is dropped, leaving three full lines.
            fx.WaitForTitle(mark, "title22", "Twenty-\ntwo cha\nracters");
            // Panel state ID 3 is 1 here, unlike 0 in the socket test, and the title is framed
            // with lines of seven "=" and has two blank lines before the name.
            fx.WaitForTitle(mark, "selected", "=======\n\n\nWipe\n=======");
        }
    }
}
