using GalveRia.Models;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Timers;
using StreamDeckLib;
using StreamDeckLib.Messages;

namespace GalveRia
{
	[ActionUuid(Uuid = "com.norvotia.panelbutton.sdPlugin.DefaultPluginAction")]
	public class GalveRiaPluginAction : BaseStreamDeckActionWithSettingsModel<PanelButtonModel>
	{
		/// <summary>
		/// Fixed and static so every action instance shares one panel socket.
		/// </summary>
		private static string socketID = new Guid("00000000-0000-0000-0000-123456789100").ToString();
		private static PanelSocketClient.DataReceivedDelegate dataReceivedDel = null;
		private static bool clientConnecting = false;
		private static Timer initialStateTimer = new Timer();

		/// <summary>
		/// Maps a button key ("type~value") to the Stream Deck contexts showing that button.
		/// </summary>
		private static Dictionary<string, List<string>> contextTable = new Dictionary<string, List<string>>();

		private static StateManager stateManager = new StateManager();

		private static ButtonManager buttonManager = new ButtonManager();

		public override async Task OnKeyUp(StreamDeckEventPayload args)
		{

			//Connect to Panel 
			PanelSocketClient socketClient = PanelSocketClientFactory.Instance.getSocket(socketID);
			if (socketClient != null && socketClient.IsConnected())
			{

				if(SettingsModel.ButtonType == (int)Commands.PING)
                {
					//Test only: shows a fixed image on the key
					await Manager.SetImageAsync(args.context, "c:\\Graphics\\cg\\bmps\\TitleTwo 2.PNG");
					// Returning here keeps PING from also being sent as a regular command.
					return;
                }

				//When pressing the ME2 NAMES button, the ME2 requirements need to be met first
				//defined in the Panel Control UI. Using SettingsModel.ButtonType == 242 will work
				//only after buttons are populated via the plugin settings modal.
				if (SettingsModel.ButtonType == (int)Commands.SET_ME2_NAMES_SRC)
                {
					//Only send command if ME2 is off
					PanelState pState = stateManager.GetCurPanelState();
					if (pState != null)
                    {
						if (!pState.ME2NamesOn)
                        {
							// Sent before the button's own command, and only when a panel state is
							// known and ME2 names are off.
							SendCommand(socketClient, Commands.ME2_NAMES_BTN_PRESSED, "0");
						}
                    }
                }

				SendCommand(socketClient, SettingsModel.ButtonType, SettingsModel.ButtonValue);
			}
			else
			{
				//Show that panel is not connected
				await Manager.ShowAlertAsync(args.context);
			}

		}

		private void ConnectClient()
		{
			PanelSocketClient client = PanelSocketClientFactory.Instance.getSocket(socketID);
			if (client != null && !clientConnecting)
			{

				// Blocks re-entry only while ConnectClient runs; the flag is cleared once it
				// returns.
				clientConnecting = true;
				if (dataReceivedDel == null)
				{
					dataReceivedDel = new PanelSocketClient.DataReceivedDelegate(DataReceived);
				}
				client.ConnectClient("127.0.0.1", dataReceivedDel);

				clientConnecting = false;
			}
		}

		private void DataReceived(string data, string socketId)
		{
			// Messages of 23 characters or fewer are dropped unless they contain PANELLIMIT, so
			// partial panel status fragments never reach the parser.
			if (data.Length > 23 || data.Contains("PANELLIMIT"))
			{    //DataReceived may sometimes be called with a partial panel status
				// The same lock guards settings changes and the timer callback, which runs on a
				// thread-pool thread, so parsing and redrawing never overlap a context table
				// update.
				lock (contextTable)
				{
					int updateType = stateManager.ParseXML(data, socketId);
					// An unchanged state still triggers a remap when one of these lists arrives.
					if (updateType == 0 && (data.Contains("MEMORIESLIST") || data.Contains("CATEGORYLIST") || data.Contains("SOURCEDEVICELIST") || data.Contains("MENU")))
					{
						//Go ahead and try to map the buttons if these totally new lists has arrived
						updateType = 1;
					}

					//Update the Stream Deck buttons
					if (updateType > 0)
					{
						buttonManager.SetButtonStates(Manager, stateManager, contextTable, updateType);
					}
				}
			}
		}

		//Each time the user makes a change on the modal, update the mappings Stream Deck Plugin
		// button type -> contexts
		public override async Task OnDidReceiveSettings(StreamDeckEventPayload args)
		{
			// The base call runs first so SettingsModel holds the new settings before
			// UpdateContextTable reads them.
			await base.OnDidReceiveSettings(args);
			lock (contextTable)
			{
				//Update contexttable
				UpdateContextTable(args.context);

				//redraw buttons
				buttonManager.SetButtonStates(Manager, stateManager, contextTable, 3);
			}
		}

		/// <summary>
		///  Updates the context table with the latest mapping data from Stream Deck Plugin -> 
		///  Button Type & Value should be unique at this point since we are preventing the user
		///  from making duplicate mappings.
		/// </summary>
		/// <param name="context"></param>
		private void UpdateContextTable(string context)
		{
			//remove all instances for this context
			foreach (List<string> contexts in contextTable.Values)
			{
				// A context is stripped from every key first, so each context ends up under
				// exactly one button key.
				contexts.Remove(context);
			}

			//clear out list, since this is a new value to map
			string buttonKey = GetButtonKey(SettingsModel.ButtonType, SettingsModel.ButtonValue);
			if (contextTable.ContainsKey(buttonKey))
			{
				if (!contextTable[buttonKey].Contains(context))
				{
					contextTable[buttonKey].Add(context);
				}
			}
			else
			{
				contextTable[buttonKey] = new List<string> { context };
			}

		}

		public override async Task OnWillAppear(StreamDeckEventPayload args)
		{
			await base.OnWillAppear(args);

			//At the very least, let the user know that they need to receive settings from Stream Deck
			await Manager.ShowAlertAsync(args.context);

			lock (contextTable)
			{
				//context table update in onReceiveSettings
				UpdateContextTable(args.context);
				// The image cache is cleared so the redraw below repaints every key.
				buttonManager.ClearImgCache();
				buttonManager.SetButtonStates(Manager, stateManager, contextTable, 3);

				//Try to connect again since the panel app might have started after
				//the plugin is running
				AttemptConnection();
			}

			//this needs to be slowed down and done with a timer
			if (!initialStateTimer.Enabled)
			{
				// Handler and interval are set only on the first call; the timer stays enabled
				// afterwards, so the handler is never attached twice.
				initialStateTimer.Elapsed += InitialStateTimer_Elapsed;
				initialStateTimer.Interval = 1500;
			}
			// Toggling Enabled restarts the countdown, so the first tick comes 1500 ms after the
			// latest key appears; AutoReset defaults to true, so it then repeats every 1500 ms.
			initialStateTimer.Enabled = false;
			initialStateTimer.Enabled = true;
		}

		//Gets the key for contextTable & mappings, using the 2 values on the Stream Deck plugin
		private string GetButtonKey(int type, string val)
		{
			// For example, type 242 with value "1" gives the key "242~1".
			return type.ToString() + "~" + val.ToString();
		}

		private void SendCommand(PanelSocketClient socketClient, Commands cmd, string val)
		{
			SendCommand(socketClient, (int)cmd, val);
		}

		private void SendCommand(PanelSocketClient socketClient, int cmd, string val)
		{
			if (socketClient != null && socketClient.IsConnected())
			{
				// For example, cmd 5 with val "1" sends <COMMAND ID='5'>1</COMMAND>.
				socketClient.Send("<COMMAND ID='" + cmd + "'>" + val + "</COMMAND>");
			}
		}

		private void InitialStateTimer_Elapsed(object sender, ElapsedEventArgs e)
		{
			lock (contextTable)
			{
				AttemptConnection();
			}
		}

		private void AttemptConnection()
		{
			//Try to connect to the panel
			PanelSocketClient client = PanelSocketClientFactory.Instance.getSocket(socketID);
			// When already connected this only pings and returns; with the repeating timer that
			// gives a ping every 1500 ms.
			if(client != null && client.IsConnected())
			{
				//IsConnected should be checked frequently to let the socketclient to pepetually try to 
				//restore the connection if lost. With this is a ping to ensure we receive the current 
				//state of the panel. Ping was set to zero because we don't need to gather the memory and category lists... though
				//that will change when we have multi-panel stations
				SendCommand(client, Commands.PING, "4");
				return;
			}
			else if (!clientConnecting)
			{
				//Show to user that panel is not connected => hollow logo
				foreach (List<string> contexts in contextTable.Values)
				{
					foreach (string context in contexts)
					{
						// Not awaited; the alerts are fired without waiting for them.
						Manager.ShowAlertAsync(context);
					}
				}
				ConnectClient();

				if (client != null && client.IsConnected())
				{

					//Subscribe to all of this clients messages - for Socket Client reliability purposes
					// the subscriber notification in PanelSocketClient won't trigger without a match of 'Subscribe'
					// which just means you need to call Subscribe atleast once if you've called Unsubscribe once. 
					if (dataReceivedDel == null)
					{
						dataReceivedDel = new PanelSocketClient.DataReceivedDelegate(DataReceived);
						client.Subscribe(dataReceivedDel); //Subscribe
					}


					//Show to the user that the panel is connected => solid logo
					foreach (List<string> contexts in contextTable.Values)
					{
						foreach (string context in contexts)
						{
							Manager.ShowOkAsync(context);
						}
					}

					/** 
					 *	Opening the socket, automatically triggers the Panel software to send out its current state. Which
					 *	would be in 'dataRecevied' callback -> it calls ParseXML -> which calls stateManager.ParseXML. When the
					 *	panel first launches, the millisecond timing thing is still a little tricky. That's why I'm restricting
					 *	this register command to only run if is not connected. It's a redundent message to send...
					 */
					client.Send("<VERSION>streamdeck</VERSION>");
					// even though Get_mem_list was sent, Panel app might send back Temp.. & Pvw to the button mapping
					// the superfluous, unchanged signals from the panel seemed to cause input lag... it s/b safe to invalidate cache h
					// since we are only here if the panel is not connected. And the panel will thus resend the buttons it has when connected
					buttonManager.ClearImgCache();
				}
			}
		}

	}
}
