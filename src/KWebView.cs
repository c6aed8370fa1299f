/*
 * Logs the HTML given to LoadHTMLString; LoadUrl and Close have empty bodies.
 */
using UnityEngine;

[AddComponentMenu("KEngine/KWebView")]
public class KWebView : MonoBehaviour
{
    public void LoadHTMLString(string str)
    {
        Debug.Log("UniWebView #WebViewService#LoadHTMLString" + str);
    }

	public void LoadUrl(string url) {
	}

	public void Close() {}
}
