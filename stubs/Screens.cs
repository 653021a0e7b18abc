// TEMPORARY stand-ins for windows and classes of later issues that are not yet in the build. The
// start (FormContainer, WorkspaceLauncher) creates and shows them and the data layer refreshes
// them; each holds only the members that the code in the build calls, and does nothing.
// Delete each stand-in when its real class comes into the build, and this file with the last.
using System;
using System.Collections.Generic;

namespace IxneRen
{

	public partial class FormChild
	{
		public static void ShowBill(string id) { }
		public static void ShowBill(string id, bool first, bool second, bool generated) { }
	}
}
