// Stand-in for XNA 3.1's Microsoft.Xna.Framework.GamerServices, which MonoGame lacks: the store, the
// sign-in service and the storage device selector of the Xbox 360 Guide. The store answers unpaid (trial),
// nobody is signed in, and the selector completes at once with the local storage device (Storage.cs).
using System;
using System.Threading.Tasks;
using Microsoft.Xna.Framework.Storage;

namespace Microsoft.Xna.Framework.GamerServices
{
    public static class Guide
    {
        // The game is not bought: only a test sets this off, by reflection.
        public static bool IsTrialMode { get; private set; } = true;

        public static bool IsVisible
        {
            get { return false; }
        }

        public static IAsyncResult BeginShowStorageDeviceSelector(AsyncCallback callback, object state)
        {
            Task<StorageDevice> selected = Task.FromResult(new StorageDevice());
            if (callback != null)
                callback(selected);
            return selected;
        }

        public static StorageDevice EndShowStorageDeviceSelector(IAsyncResult result)
        {
            return ((Task<StorageDevice>)result).Result;
        }
    }

    public abstract class Gamer
    {
        public static SignedInGamerCollection SignedInGamers { get; } = new SignedInGamerCollection();
    }

    public sealed class SignedInGamerCollection
    {
        // Nobody is signed in on any controller.
        public Gamer this[PlayerIndex index]
        {
            get { return null; }
        }
    }

    public class GamerServicesComponent : GameComponent
    {
        public GamerServicesComponent(Game game)
            : base(game)
        {
        }
    }
}
