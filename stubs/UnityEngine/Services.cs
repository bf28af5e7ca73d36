// Stands in for the engine's service parts the scripts name: Unity Ads (ShowResult), Analytics
// (CustomEvent logs its name), Purchasing (the listener contract; the store never initializes,
// so nothing is ever paid) and Social (nobody is signed in; reports answer false).
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }
}

namespace UnityEngine.Analytics
{
    public static class Analytics
    {
        public static void CustomEvent(string customEventName)
        {
            Debug.Log("Analytics event: " + customEventName);
        }
    }
}

namespace UnityEngine.Purchasing
{
    public interface IStoreController
    {
    }

    public interface IExtensionProvider
    {
    }

    public enum InitializationFailureReason
    {
        PurchasingUnavailable
    }

    public enum PurchaseFailureReason
    {
        PurchasingUnavailable
    }

    public enum PurchaseProcessingResult
    {
        Complete,
        Pending
    }

    public class Product
    {
    }

    public class PurchaseEventArgs
    {
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args);
        void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }
        Texture2D image { get; }
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void ReportProgress(string achievementID, double progress, Action<bool> callback);
    }
}

namespace UnityEngine
{
    public static class Social
    {
        private static readonly ISocialPlatform offline = new OfflinePlatform();

        public static ISocialPlatform Active
        {
            get { return offline; }
        }

        public static ILocalUser localUser
        {
            get { return Active.localUser; }
        }

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Active.ReportProgress(achievementID, progress, callback);
        }

        private class OfflineUser : ILocalUser
        {
            public bool authenticated
            {
                get { return false; }
            }

            public Texture2D image
            {
                get { return null; }
            }
        }

        private class OfflinePlatform : ISocialPlatform
        {
            private readonly ILocalUser user = new OfflineUser();

            public ILocalUser localUser
            {
                get { return user; }
            }

            public void ReportProgress(string achievementID, double progress, Action<bool> callback)
            {
                if (callback != null)
                {
                    callback(false);
                }
            }
        }
    }
}
