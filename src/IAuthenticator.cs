/*
 * Callbacks an authenticator run uses to report progress, errors and outcome.
 */
namespace EvtaVik
{
    interface IAuthenticator
    {
        void LogMessage(string message);
        void OnError(string message);
        void OnAuthenticatorComplete();
        void OnAuthenticatorAccessDenied();
    }
}
