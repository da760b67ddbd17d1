// Stand-in for the Facebook SDK (Facebook.Unity), which can't be reached here: it initialises at
// once, logs in without error and prints activations and shares.
using System;
using System.Collections.Generic;

namespace Facebook.Unity
{
    public interface IResult
    {
        string Error { get; }
        bool Cancelled { get; }
    }

    public static class FB
    {
        class Result : IResult
        {
            public string Error => null;
            public bool Cancelled => false;
        }

        public static bool IsInitialized { get; private set; }

        public static void Init(Action onInitComplete)
        {
            IsInitialized = true;
            onInitComplete();
        }

        public static void ActivateApp() => Console.WriteLine("[Facebook] app activated");

        public static void LogInWithReadPermissions(IEnumerable<string> permissions = null, Action<IResult> callback = null)
        {
            Console.WriteLine("[Facebook] logged in");
            callback?.Invoke(new Result());
        }

        public static void ShareLink(Uri contentURL, string contentTitle) => Console.WriteLine($"[Facebook] shared {contentTitle}: {contentURL}");
    }
}
