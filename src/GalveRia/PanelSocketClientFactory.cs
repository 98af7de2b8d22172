/*
 * Maps string IDs to their own panel socket clients. A client is created the first time its ID is
 * requested, and it is disconnected and removed on demand or when it looks stale. All access to
 * the map happens under a lock on the dictionary.
 */
using System;
using System.Collections.Generic;

public class PanelSocketClientFactory
{
	private static Lazy<PanelSocketClientFactory> _instance = new Lazy<PanelSocketClientFactory>(() => new PanelSocketClientFactory());

	public static PanelSocketClientFactory Instance {
		get {
			if (_instance == null) _instance = new Lazy<PanelSocketClientFactory>(() => new PanelSocketClientFactory());
			return _instance.Value;
		}
	}

	private Dictionary<string,PanelSocketClient> _sockets = new Dictionary<string,PanelSocketClient>();

	public PanelSocketClientFactory()
	{

	}
	public PanelSocketClient getSocket(string id)
	{
		lock (_sockets) {
			// Repeated calls with the same ID return the same client until it is destroyed.
			if (!_sockets.ContainsKey(id)) {
				_sockets.Add(id, new PanelSocketClient(id));
			}
			return _sockets[id];
		}
	}

	public void DestroySocket(string id) {
		lock (_sockets) {
			if (_sockets.ContainsKey(id)) {
				// Subscribers are removed first, so the client raises no more events to them.
				_sockets[id].UnsubscribeAll();
				_sockets[id].DisconnectClient();
				_sockets.Remove(id);
			}
		}
	}

	public void DestroyInactiveSockets() {
		lock (_sockets) {
			// Iterates over a copy because DestroySocket removes entries; its nested lock is on
			// the same object, which the owning thread can re-enter. Ages are in seconds: a client
			// is removed if disconnected, idle over 3600 (one hour), or older than 86400 (one
			// day).
			foreach (var item in new List<KeyValuePair<string, PanelSocketClient>>(_sockets)) {
				if (!item.Value.IsConnected() || item.Value.ActivityAge > 3600 || item.Value.Age > 24 * 3600) {
					DestroySocket(item.Key);
				}
			}
		}
	}

}
