/*
 * Initialise with app and channel ids, then report account logins and registrations.
 */
namespace Reyun
{
    public interface IReyunSDK
    {
        void Init(string appId, string channelId);
        void Login(string account);
        void Register(string account);
    }
}
