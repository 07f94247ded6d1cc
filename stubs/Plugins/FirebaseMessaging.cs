// Stands in for Firebase Cloud Messaging: a handler added to TokenReceived is given, on a later
// frame, the registration token made for this run. No message ever arrives.
using System;

namespace Firebase.Messaging
{
    public class TokenReceivedEventArgs : EventArgs
    {
        public string Token { get; private set; }

        public TokenReceivedEventArgs(string token)
        {
            Token = token;
        }
    }

    public class MessageReceivedEventArgs : EventArgs
    {
    }

    public static class FirebaseMessaging
    {
        private static readonly string token = Guid.NewGuid().ToString("N");

        public static event EventHandler<TokenReceivedEventArgs> TokenReceived
        {
            add
            {
                MainThread.Post(delegate
                {
                    value(null, new TokenReceivedEventArgs(token));
                });
            }
            remove
            {
            }
        }

        public static event EventHandler<MessageReceivedEventArgs> MessageReceived
        {
            add
            {
            }
            remove
            {
            }
        }
    }
}
