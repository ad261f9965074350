// Stand-in for Microsoft.Xna.Framework.GamerServices (XNA 4.0, Xbox sign-in, Guide and marketplace),
// which MonoGame does not have. Only the members that the game calls; written from its callers.
// One local profile is always signed in (not a guest, not on Live); the game stays in trial mode.
using System;
using System.Collections.Generic;
using System.Threading;

namespace Microsoft.Xna.Framework.GamerServices
{
    public enum MessageBoxIcon { None }

    public class Gamer
    {
        public static readonly SignedInGamerCollection SignedInGamers = new SignedInGamerCollection();
    }

    public class SignedInGamer : Gamer
    {
        public bool IsGuest { get { return false; } }
        public bool IsSignedInToLive { get { return false; } }
    }

    public class SignedInGamerCollection
    {
        private readonly SignedInGamer perfilLocal = new SignedInGamer();

        public SignedInGamer this[PlayerIndex index] { get { return perfilLocal; } }
    }

    public static class Guide
    {
        public static bool IsVisible { get { return false; } }

        // Trial until a test's own call says otherwise: no marketplace here can sell the game
        public static bool IsTrialMode { get; internal set; } = true;

        public static void ShowMarketplace(PlayerIndex player) { }

        public static void ShowSignIn(int paneCount, bool onlineOnly) { }

        public static IAsyncResult BeginShowMessageBox(PlayerIndex player, string title, string text,
            IEnumerable<string> buttons, int focusButton, MessageBoxIcon icon, AsyncCallback callback, object state)
        {
            return new ResultadoInmediato(focusButton, callback, state);
        }

        public static int? EndShowMessageBox(IAsyncResult result)
        {
            return (int?)((ResultadoInmediato)result).Valor;
        }
    }

    public class GamerServicesComponent : GameComponent
    {
        public GamerServicesComponent(Game game) : base(game) { }
    }

    // Operación asíncrona que termina al empezar, con su valor ya calculado
    internal class ResultadoInmediato : IAsyncResult
    {
        public readonly object Valor;
        private readonly ManualResetEvent hecho = new ManualResetEvent(true);

        public ResultadoInmediato(object valor, AsyncCallback callback, object state)
        {
            Valor = valor;
            AsyncState = state;
            if (callback != null) callback(this);
        }

        public object AsyncState { get; private set; }
        public WaitHandle AsyncWaitHandle { get { return hecho; } }
        public bool CompletedSynchronously { get { return true; } }
        public bool IsCompleted { get { return true; } }
    }
}
