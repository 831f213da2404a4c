// Stand-in for the modernhttpclient package, which NuGet does not serve here: the platform's
// native HTTP handler becomes .NET's own.
using System.Net.Http;

namespace ModernHttpClient
{
    public class NativeMessageHandler : HttpClientHandler
    {
    }
}
