// Stand-in for the SteamManager script of Steamworks.NET (plain: Initialized while the host has started the stand-in client).
using UnityEngine;

public class SteamManager : MonoBehaviour
{
    public static bool Initialized { get { return Steamworks.SteamClientStandIn.IsRunning; } }
}
