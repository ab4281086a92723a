namespace nsArmy
{
	public static class DefArmy
	{
		public enum eBossCharaType
		{
			TYPE_NUM
		}
	}
}
