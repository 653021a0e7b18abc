namespace IxneRen
{

	class FormBookFlowAll : FormChild
	{
		public void RefreshCatUI() { }
		public void RefreshView(string a, string b) { }
	}

}
