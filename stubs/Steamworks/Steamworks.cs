// Stand-in for Steamworks.NET (plain: no network; callbacks are kept so the host can raise them, achievements are recorded).
using System;
using System.Collections.Generic;
using System.Linq;

namespace Steamworks
{
    public sealed class Callback<T>
    {
        public delegate void DispatchDelegate(T param);
        readonly DispatchDelegate func;

        Callback(DispatchDelegate func) { this.func = func; }

        public static Callback<T> Create(DispatchDelegate func)
        {
            var cb = new Callback<T>(func);
            // A new registration of the same handler replaces the one its owner's field dropped.
            SteamClientStandIn.callbacks.RemoveAll(o => o is Callback<T> old && Equals(old.func, func));
            SteamClientStandIn.callbacks.Add(cb);
            return cb;
        }

        internal void Dispatch(T param) { if (func != null) func(param); }
    }

    public struct GameOverlayActivated_t
    {
        public byte m_bActive;
    }

    public static class SteamUserStats
    {
        public static bool SetAchievement(string pchName)
        {
            if (!SteamClientStandIn.IsRunning) return false;
            SteamClientStandIn.Achievements.Add(pchName);
            return true;
        }

        public static bool StoreStats() { return SteamClientStandIn.IsRunning; }
    }

    // The host's side of the stand-in (not a Steamworks type): starts and stops the client, raises the overlay event.
    public static class SteamClientStandIn
    {
        internal static readonly List<object> callbacks = new List<object>();
        public static readonly HashSet<string> Achievements = new HashSet<string>();
        public static bool IsRunning { get; private set; }

        public static void Start() { IsRunning = true; Achievements.Clear(); }

        public static void Stop() { IsRunning = false; callbacks.Clear(); }

        public static void RaiseOverlay(bool active)
        {
            if (!IsRunning) return;
            var msg = new GameOverlayActivated_t { m_bActive = (byte)(active ? 1 : 0) };
            foreach (var cb in callbacks.OfType<Callback<GameOverlayActivated_t>>().ToArray())
                try { cb.Dispatch(msg); } catch (Exception e) { UnityEngine.Host.LogException(e); }
        }
    }
}
