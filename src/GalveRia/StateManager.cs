/*
 * Turns XML text that arrives in pieces from one or more sockets into application state. ParseXML
 * buffers each socket's fragments until the text ends with '>' and reads as well-formed XML. It
 * then hands the CATEGORYLIST, MEMORIESLIST, SOURCEDEVICELIST, MENU and STATETREE sections to
 * private parsers, each of which accepts a long and a short tag spelling. All storage is static,
 * so every instance shares the per-socket buffers and tables and the single current lists, state
 * and panel state, which reflect whichever socket last supplied that section. Callers read results
 * through the Get methods after ParseXML reports what changed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net.Sockets;
using System.Xml;

namespace GalveRia
{
    /// <summary>
    /// Instances carry no fields of their own: every method reads and writes the static fields
    /// below, so separate StateManager objects see the same data.
    /// </summary>
    public class StateManager
    {
        /// <summary>
        /// Panel state most recently produced by ParsePanelStates for any socket; stays null until
        /// the first PANELSTATE or PS section is parsed.
        /// </summary>
        private static PanelState panelState = null;
        /// <summary>
        /// Baseline for the comparison inside ParsePanelStates; by the time that method returns it
        /// refers to the same object as panelState.
        /// </summary>
        private static PanelState prevPanelState = null;
        /// <summary>
        /// State most recently produced by ParseStates for any socket; GetCurState returns null
        /// until a STATE or ST section has been parsed.
        /// </summary>
        private static State state = null;
        private static State prevState = null;

        /// <summary>
        /// Per-socket receive buffer holding text since the last complete document; it is set to ""
        /// once a document passes TestXMl.
        /// </summary>
        private static Dictionary<string, string> xmlReceivedTable = new Dictionary<string, string>();

        /// <summary>
        /// Sets the number of memory slots: 16 * 2 = 32 entries in memoriesList.
        /// </summary>
        private static int numSourcesPerRow = 16;

        /// <summary>
        /// Replaced by a new ArrayList on every non-empty MENU, so a reference taken earlier from
        /// GetCurMenu keeps showing the old menu.
        /// </summary>
        private static ArrayList curMenuList = new ArrayList();
        /// <summary>
        /// Rebuilt in place under a lock on this same list object.
        /// </summary>
        private static List<Device> srcDeviceList = new List<Device>();
        private static List<ButtonItem> categoryList = new List<ButtonItem>();
        private static List<ButtonItem> memoriesList = new List<ButtonItem>();

        /// <summary>
        /// Last State stored for each socket id, used as the baseline when that socket sends its
        /// next update.
        /// </summary>
        private static Dictionary<string, State> stateTable = new Dictionary<string, State>();
        private static Dictionary<string, PanelState> panelStateTable = new Dictionary<string, PanelState>();
        /// <summary>
        /// Menu built from each socket's latest MENU section, keyed by socket id.
        /// </summary>
        private static Dictionary<string, ArrayList> pixPadTable = new Dictionary<string, ArrayList>();

        public State GetCurState()
        {
            return state;
        }

        public PanelState GetCurPanelState()
        {
            return panelState;
        }
        /// <summary>
        /// Returns the live object; it starts as an empty list before any MENU has been parsed.
        /// </summary>
        public ArrayList GetCurMenu()
        {
            return curMenuList;
        }
        /// <summary>
        /// The same list instance is always returned, so a reader can lock on it to avoid seeing it
        /// while ParseSourceDeviceList clears and refills it.
        /// </summary>
        public List<Device> GetSrcDeviceList()
        {
            return srcDeviceList;
        }

        /// <summary>
        /// Returns the live list, which ParseCategoryList clears and refills in place.
        /// </summary>
        public List<ButtonItem> GetCategoryList()
        {
            return categoryList;
        }

        /// <summary>
        /// Returns 0 when nothing changed or the text is still incomplete, 1 when only the State
        /// changed, 2 when only the PanelState changed, and 3 when both changed.
        /// </summary>
        public int ParseXML(string xml, string socketId)
        {
            int retVal = 0;
            bool stateChanged = false;
            bool panelStateChanged = false;
            string origXml = xml;
            // The new fragment is appended to whatever this socket left over, so a document split
            // across packets is joined before parsing.
            xmlReceivedTable[socketId] = (xmlReceivedTable.ContainsKey(socketId) ? xmlReceivedTable[socketId] : "") + xml;

            xml = xmlReceivedTable[socketId];
            // NUL characters are stripped from the working copy only; the stored buffer still
            // contains them.
            xml = xml.Replace("\0", "");
            // A buffer such as "<STATETREE><ST" waits for more data; once a later packet makes it
            // end in '>', the whole joined text is tried.
            if (xml.Length > 0 && xml.Substring(xml.Length - 1).Equals(">")) // Received full XML string, builds off of previous incomplete string
            {
                // The ROOT wrapper lets several top-level elements sent back to back, for example
                // a MENU followed by a STATETREE, load as one document.
                xml = "<ROOT>" + xml + "</ROOT>";
                if (TestXMl(xml)) // Checks if XML is a valid XML format
                {
                    // The buffer is emptied as soon as the text is well formed, before any section
                    // is parsed.
                    xmlReceivedTable[socketId] = ""; // Reset received string to empty
                }
                else
                    return 0;
                // The wrapper adds 13 characters, so a message of 27 characters or fewer without
                // PANELLIMIT is dropped here; its buffer is already empty and 0 is returned.
                if (xml.Length > 40 || xml.Contains("PANELLIMIT"))
                {
                    XmlDocument xmldoc = new XmlDocument();
                    try
                    {
                        XmlNode node;
                        // A failure from LoadXml is handled below: the buffer, emptied above, is
                        // set back to only the latest fragment, origXml.
                        xmldoc.LoadXml(xml);

                        // Find PanelLimits to see how many sources can be present in PIX display
                        XmlNodeList thisNodeList = xmldoc.DocumentElement.SelectNodes("PANELLIMIT");
                        if (thisNodeList.Count > 0)
                        {
                            int panelLimit = -1;
                            node = thisNodeList[0];
                            if (node.Attributes["MAX"].Value != null)
                            {
                                if (!int.TryParse(node.Attributes["MAX"].Value, out panelLimit))
                                {
                                    panelLimit = -1;
                                }
                                else
                                {
                                }
                            }
                        }

                        // Parse category list from devices
                        thisNodeList = xmldoc.DocumentElement.SelectNodes("CATEGORYLIST");
                        if (thisNodeList.Count > 0)
                        {
                            ParseCategoryList(thisNodeList, socketId);
                        }

                        // Parse memories list from devices
                        thisNodeList = xmldoc.DocumentElement.SelectNodes("MEMORIESLIST");
                        if (thisNodeList.Count > 0)
                        {
                            ParseMemoriesList(thisNodeList, socketId);
                        }

                        // Parse source device list from devices
                        thisNodeList = xmldoc.DocumentElement.SelectNodes("SOURCEDEVICELIST");
                        if (thisNodeList.Count > 0)
                        {
                            ParseSourceDeviceList(thisNodeList, socketId);
                        }

                        // Parse menu from devices
                        thisNodeList = xmldoc.DocumentElement.SelectNodes("MENU");
                        if (thisNodeList.Count > 0)
                        {
                            ParseMenu(thisNodeList, socketId);
                        }

                        thisNodeList = xmldoc.DocumentElement.SelectNodes("STATETREE");
                        if (thisNodeList.Count > 0)
                        {
                            // Each STATETREE is processed in document order, and every section
                            // inside it updates the per-socket tables before the next one is read.
                            foreach (XmlNode stateTreeNode in thisNodeList)
                            {
                                XmlNodeList stateNodes = stateTreeNode.SelectNodes("STATE");
                                if (stateNodes.Count > 0)
                                {
                                    // When both STATE and ST nodes are present, ParseStates runs
                                    // twice; the second call compares against the State stored by
                                    // the first.
                                    stateChanged |= ParseStates(stateNodes, socketId);
                                }
                                stateNodes = stateTreeNode.SelectNodes("ST");
                                if (stateNodes.Count > 0)
                                {
                                    stateChanged |= ParseStates(stateNodes, socketId);
                                }

                                XmlNodeList panelStateNodes = stateTreeNode.SelectNodes("PANELSTATE");
                                if (panelStateNodes.Count > 0)
                                {
                                    // The |= keeps a true result from an earlier section even if a
                                    // later one reports no change.
                                    panelStateChanged |= ParsePanelStates(panelStateNodes, socketId);
                                }
                                panelStateNodes = stateTreeNode.SelectNodes("PS");
                                if (panelStateNodes.Count > 0)
                                {
                                    panelStateChanged |= ParsePanelStates(panelStateNodes, socketId);
                                }
                            }
                        }
                        // Reached only when every section parsed without throwing.
                        xmlReceivedTable[socketId] = "";
                    }
                    catch (XmlException)
                    {
                        // Not all of the XML has been received, keep what has been received and add it to the new XML with the next data packet received.
                        if (xmlReceivedTable[socketId].Length == 0)
                            xmlReceivedTable[socketId] = origXml;
                    }
                }

                // Maps the two flags to the return code, for example stateChanged true and
                // panelStateChanged true gives 3.
                if (stateChanged)
                {
                    retVal = 1;
                    if (panelStateChanged)
                    {
                        retVal = 3;
                    }
                }
                else if (panelStateChanged)
                {
                    retVal = 2;
                }
                return retVal;
            }
            // The text did not end in '>', so the buffer is left intact for the next packet.
            return retVal;
        }

        /// <summary>
        /// Rebuilds the shared category list from the last CATEGORYLIST node; earlier ones in the
        /// same message are ignored.
        /// </summary>
        private void ParseCategoryList(XmlNodeList categoryNodes, string socketId)
        {
            if (categoryNodes.Count > 0)
            {
                XmlNode node = categoryNodes[categoryNodes.Count - 1];
                XmlNodeList buttonNodes = node.SelectNodes("BUTTONITEM");
                // Long tag names are tried first; BI is read only when no BUTTONITEM child exists.
                if (buttonNodes.Count == 0)
                {
                    buttonNodes = node.SelectNodes("BI");
                }
                // With no button children the existing list is kept rather than emptied.
                if (buttonNodes.Count > 0)
                {
                    categoryList.Clear();
                    foreach (XmlNode buttonNode in buttonNodes)
                    {
                        try
                        {
                            // An item whose constructor throws is skipped, so the list can end up
                            // shorter than the number of nodes.
                            categoryList.Add(new ButtonItem(buttonNode));
                        }
                        catch (Exception exception)
                        {
                            Debug.WriteLine("Could not get category item: " + exception.Message);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Builds a fixed-size memory grid in which each ButtonItem lands at the slot given by its
        /// MenuIndex.
        /// </summary>
        private void ParseMemoriesList(XmlNodeList memoryNodes, string socketId)
        {
            if (memoryNodes.Count > 0)
            {
                XmlNode node = memoryNodes[memoryNodes.Count - 1];
                XmlNodeList buttonNodes = node.SelectNodes("BUTTONITEM");
                if (buttonNodes.Count == 0)
                {
                    buttonNodes = node.SelectNodes("BI");
                }
                if (buttonNodes.Count > 0)
                {
                    memoriesList.Clear();

                    // All 32 slots are filled with default ButtonItems first, so slots that no
                    // node names stay blank instead of shifting later items down.
                    for (int i = 0; i < (numSourcesPerRow * 2); ++i)
                    {
                        memoriesList.Add(new ButtonItem());
                    }
                    foreach (XmlNode buttonNode in buttonNodes)
                    {
                        try
                        {
                            ButtonItem thisButtonItem = new ButtonItem(buttonNode);
                            // MenuIndex 5 goes to slot 5, while -1 or 32 are dropped; two nodes
                            // with the same index leave the later one in place.
                            if (thisButtonItem.MenuIndex >= 0 && thisButtonItem.MenuIndex < memoriesList.Count)
                            {
                                memoriesList[thisButtonItem.MenuIndex] = thisButtonItem;
                            }
                        }
                        catch (Exception exception)
                        {
                            Debug.WriteLine("Could not get category item: " + exception.Message);
                        }
                    }
                }
            }
        }

        public List<ButtonItem> GetMemoriesList()
        {
            return memoriesList;
        }

        /// <summary>
        /// Replaces the shared source device list with the devices in the last SOURCEDEVICELIST
        /// node.
        /// </summary>
        private void ParseSourceDeviceList(XmlNodeList sourceDeviceNodes, string socketId)
        {
            if (sourceDeviceNodes.Count > 0)
            {
                XmlNode node = sourceDeviceNodes[sourceDeviceNodes.Count - 1];
                XmlNodeList deviceNodes = node.SelectNodes("DEVICE");
                if (deviceNodes.Count == 0)
                {
                    deviceNodes = node.SelectNodes("DV");
                }
                if (deviceNodes.Count > 0)
                {
                    // The Clear and refill happen as one locked step, so a reader holding the same
                    // lock sees either the old list or the complete new one.
                    lock (srcDeviceList)
                    {
                        srcDeviceList.Clear();
                        foreach (XmlNode deviceNode in deviceNodes)
                        {
                            try
                            {
                                // Devices whose constructor throws are left out and reported on
                                // the debug output.
                                srcDeviceList.Add(new Device(deviceNode));
                            }
                            catch (Exception exception)
                            {
                                Debug.WriteLine("Could not get source device. " + exception.Message);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the current menu from the last MENU node, keeping the mix of Device and
        /// ButtonItem entries in document order.
        /// </summary>
        private void ParseMenu(XmlNodeList menuNodes, string socketId)
        {
            if (menuNodes.Count > 0)
            {
                XmlNode node = menuNodes[menuNodes.Count - 1];
                XmlNodeList childNodes = node.ChildNodes;
                // An empty MENU leaves both curMenuList and this socket's stored menu unchanged.
                if (childNodes.Count > 0)
                {
                    pixPadTable.Remove(socketId);
                    ArrayList pixPadMenu = new ArrayList();
                    foreach (XmlNode childNode in childNodes)
                    { 
                        // Children with other names, including text or comment nodes, add nothing
                        // to the menu.
                        if (childNode.Name.Equals("DEVICE") || childNode.Name.Equals("DV"))
                        {
                            pixPadMenu.Add(new Device(childNode));
                        }
                        if (childNode.Name.Equals("BUTTONITEM") || childNode.Name.Equals("BI"))
                        {
                            pixPadMenu.Add(new ButtonItem(childNode));
                        }
                    }
                    // The same new list becomes the global current menu and this socket's entry,
                    // so the most recent socket's menu is the one GetCurMenu returns.
                    curMenuList = pixPadMenu;
                    pixPadTable[socketId] = pixPadMenu;
                }
            }
        }

        /// <summary>
        /// Returns true when this socket has no stored panel state yet, or when any of the compared
        /// fields differs from the stored one.
        /// </summary>
        private bool ParsePanelStates(XmlNodeList panelStateNodes, string socketId)
        {
            bool retVal = false;
            // For a known socket the update is applied to a PanelState built from the stored one,
            // so the comparison below runs against that stored baseline.
            if (panelStateTable.ContainsKey(socketId))
            {
                prevPanelState = panelStateTable[socketId];
                panelState = new PanelState(prevPanelState);
                panelState.buildStateFromXML(panelStateNodes);

                // Only category 1, flex level 1, flex selection 1, CurToIndex, CurMemory and
                // ShiftOn are compared; changes to other values do not produce true.
                if (panelState.GetCategorySelected(1) != prevPanelState.GetCategorySelected(1)
                    || panelState.GetFlexLevel(1) != prevPanelState.GetFlexLevel(1)
                    || panelState.GetFlexSelected(1) != prevPanelState.GetFlexSelected(1)
                    || panelState.CurToIndex != prevPanelState.CurToIndex
                    || panelState.CurMemory != prevPanelState.CurMemory
                    || panelState.ShiftOn != prevPanelState.ShiftOn
                    )
                {
                    retVal = true;
                }
            }
            else
            {
                // First message for this socket: the state is built from the nodes alone and
                // always counts as changed.
                panelState = new PanelState(panelStateNodes);
                retVal = true;
            }
            // Both branches end by storing the new panel state as this socket's baseline.
            if (panelStateNodes.Count < 3)
            {
                prevPanelState = panelState;
                panelStateTable[socketId] = prevPanelState;

                int firingID = -1;
                foreach (XmlNode panelStateNode in panelStateNodes)
                {
                    // Each node must carry an ID attribute whose integer value is cast to
                    // PanelStates.
                    if (int.TryParse(panelStateNode.Attributes["ID"].Value, out firingID))
                    {
                        PanelStates thisPanelState = (PanelStates)firingID;

                        switch (thisPanelState)
                        {
                            case PanelStates.SHIFT_ON:
                                break;
                        }
                    }
                }
            }
            else
            {
                bool shiftChanged = false;
                bool styleChanged = false;

                // For a socket seen for the first time, prevPanelState still holds whatever the
                // previous call left, possibly another socket's state, or null before any panel
                // state exists.
                if (prevPanelState != null)
                {
                    if (panelState.ShiftOn != prevPanelState.ShiftOn)
                    {
                        shiftChanged = true;
                        styleChanged = true;
                    }

                    if (panelState.GetCategorySelected(1) != prevPanelState.GetCategorySelected(1))
                    {
                        styleChanged = true;
                    }
                }
                else
                {
                    shiftChanged = true;
                    styleChanged = true;
                }

                prevPanelState = panelState;
                panelStateTable[socketId] = prevPanelState;

                if (shiftChanged)
                {
                }

                if (styleChanged)
                {
                }
            }

            return retVal;
        }

        /// <summary>
        /// Returns true when this socket has no stored State yet, or when any compared source, key,
        /// overlay index or transition, mix or fade-to-black flag differs from the stored one.
        /// </summary>
        private bool ParseStates(XmlNodeList stateNodes, string socketId)
        {
            bool retVal = false;

            if (stateTable.ContainsKey(socketId))
            {
                prevState = stateTable[socketId];
                // The new State starts from the stored one and the nodes are applied on top, so a
                // message carrying only some values is compared against the stored baseline.
                state = new State(prevState);
                state.buildStateFromXML(stateNodes);

                if (state.PreviewSource != prevState.PreviewSource
                    || state.ProgramSource != prevState.ProgramSource
                    || state.OverlaySrc1 != prevState.OverlaySrc1
                    || state.BackgroundKey1 != prevState.BackgroundKey1
                    || state.OverlaySrc2 != prevState.OverlaySrc2
                    || state.BackgroundKey2 != prevState.BackgroundKey2
                    || state.OverlaySrc3 != prevState.OverlaySrc3
                    || state.BackgroundKey3 != prevState.BackgroundKey3
                    || state.OverlaySrc4 != prevState.OverlaySrc4
                    || state.BackgroundKey4 != prevState.BackgroundKey4
                    || state.OverlaySrc5 != prevState.OverlaySrc5
                    || state.BackgroundKey5 != prevState.BackgroundKey5
                    || state.OverlaySrc6 != prevState.OverlaySrc6
                    || state.BackgroundKey6 != prevState.BackgroundKey6
                    || state.TransitionStarted != prevState.TransitionStarted
                    || state.MixOn != prevState.MixOn
                    || state.FadeToBlack != prevState.FadeToBlack
                    || state.OverlaySrcIndex1 != prevState.OverlaySrcIndex1
                    || state.OverlaySrcIndex2 != prevState.OverlaySrcIndex2
                    || state.OverlaySrcIndex3 != prevState.OverlaySrcIndex3
                    || state.OverlaySrcIndex4 != prevState.OverlaySrcIndex4
                    || state.OverlaySrcIndex5 != prevState.OverlaySrcIndex5
                    || state.OverlaySrcIndex6 != prevState.OverlaySrcIndex6
                    )
                {
                    retVal = true;
                }
            }
            else
            {
                // First State for this socket: built from the nodes alone and always reported as
                // changed.
                state = new State(stateNodes);
                retVal = true;
            }
            bool programChanged = false;
            bool previewChanged = false;
            // For a new socket prevState still refers to the State left by the previous call,
            // which may come from another socket.
            if (prevState != null)
            {
                if (prevState.ProgramSource != state.ProgramSource)
                {
                    programChanged = true;
                }
                if (prevState.PreviewSource != state.PreviewSource || prevState.TransitionStarted != state.TransitionStarted)
                {
                    previewChanged = true;
                }
            }
            else
            {
                programChanged = true;
                previewChanged = true;
            }
            // The updated State becomes this socket's baseline, so the next message, or the ST
            // pass after a STATE pass, compares against it.
            prevState = state;
            stateTable[socketId] = prevState;

            if (programChanged)
            {
            }
            if (previewChanged)
            {
            }

            return retVal;
        }

        /// <summary>
        /// Returns true only when the reader gets through the whole string without throwing; any
        /// exception is written to the debug output and gives false.
        /// </summary>
        private bool TestXMl(string xml)
        {
            // XmlReader's default settings expect a single root element, which ParseXML's ROOT
            // wrapper supplies.
            using (XmlReader reader = XmlReader.Create(new System.IO.StringReader(xml)))
            {
                try
                {
                    // Reading every node forces the reader to check the entire input for
                    // well-formedness; nothing read is kept.
                    while (reader.Read()) { /* simply iterate over all xml, if valid or not valid should presented */}

                    Console.WriteLine("Pass");
                }
                catch (Exception ee)
                {
                    Debug.WriteLine(ee.Message);
                    return false;
                }
            }
            return true;
        }
    }
}
