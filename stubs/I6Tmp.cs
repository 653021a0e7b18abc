namespace IxneRen
{
	class FormBookCashAll : FormChild
	{
		public void RefreshCatUI() { }
		public void RefreshDraftStatusAndUI() { }
		public void RefreshView(string a, string b) { }
	}

	class FormBookFlowAll : FormChild
	{
		public void RefreshCatUI() { }
		public void RefreshView(string a, string b) { }
	}

}
