// A small replacement for the Restifizer plug-in's error-handling types, written from this
// project's calls alone: the REST client hands an IErrorHandler each error it meets.
namespace Restifizer
{
    public interface IErrorHandler
    {
        bool onRestifizerError(RestifizerError restifizerError);
    }

    public class RestifizerError
    {
        public readonly string Message;

        public RestifizerError(int status, string text)
        {
            Message = status + " " + text;
        }
    }
}
