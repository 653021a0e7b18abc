/*
 * Holds one contact's username, nickname and head image URL as strings that the constructor sets
 * and callers may change later. Username and Nickname read and write private backing fields, while
 * headImgUrl is a public field used directly. No value is checked, so null or empty strings are
 * stored as given.
 */
namespace Brarafen
{
	public class WxContactInfo
	{
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public WxContactInfo(string username, string nickname, string headImgUrl)
		{
			this.Username = username;
			this.Nickname = nickname;
			this.headImgUrl = headImgUrl;
		}

		public string Username
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this.username;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this.username = value;
			}
		}

		public string Nickname
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this.nickname;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this.nickname = value;
			}
		}

		private string username;

		private string nickname;

		public string headImgUrl;
	}
}
