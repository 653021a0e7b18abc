/*
 * Extends WebClient so that each HTTP request it builds carries one CookieContainer, and cookies
 * from earlier responses go out with later requests. FindCookieValue reads a named cookie back
 * from that container.
 */
using System;
using System.Net;

namespace WebClientCookies
{
	internal class CookieAwareWebClient : WebClient
	{
		public CookieAwareWebClient()
		{
			this.cookies = new CookieContainer();
		}

		public CookieAwareWebClient(CookieContainer cookieContainer)
		{
			this.cookies = cookieContainer;
		}

		public CookieContainer Cookies
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return (CookieContainer)cookies;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				cookies = value;
			}
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public string FindCookieValue(string url, string cookieName)
		{
			// new Uri throws on a relative or malformed URL, and GetCookies returns only cookies
			// whose domain and path match it.
			foreach (object obj in Cookies.GetCookies(new Uri(url)))
			{
				Cookie cookie = (Cookie)obj;
				// The name match is case-sensitive and the first match wins.
				if (cookie.Name == cookieName)
				{
					return cookie.Value;
				}
			}
			// An empty result cannot tell a missing cookie from one with an empty value.
			return "";
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override WebRequest GetWebRequest(Uri uri)
		{
			WebRequest webRequest = base.GetWebRequest(uri);
			// Non-HTTP requests pass through without the container.
			if (webRequest is HttpWebRequest)
			{
				((HttpWebRequest)webRequest).CookieContainer = Cookies;
			}
			return webRequest;
		}

		private object cookies;
	}
}
