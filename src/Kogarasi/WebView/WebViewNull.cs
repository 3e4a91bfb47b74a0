/*
 * Provides an IWebView whose constructor and methods all do nothing, so code written against that
 * interface runs while every call has no effect.
 */
using Kogarasi.WebView;

namespace Kogarasi.WebView
{
    public class WebViewNull : IWebView
    {
        public WebViewNull() { }
        public void Init(string name) { }
        public void Term() { }
        public void SetMargins(int left, int top, int right, int bottom) { }
        public void SetVisibility(bool state) { }
        public void LoadURL(string url) { }
        public void EvaluateJS(string js) { }
    }
}
