// Stand-in for the web-view plug-in's interface (Kogarasi.WebView): the members a web view
// implements. The game's WebViewNull is the implementation used where no web view exists.
namespace Kogarasi.WebView
{
    public interface IWebView
    {
        void Init(string name);
        void Term();
        void SetMargins(int left, int top, int right, int bottom);
        void SetVisibility(bool state);
        void LoadURL(string url);
        void EvaluateJS(string js);
    }
}
