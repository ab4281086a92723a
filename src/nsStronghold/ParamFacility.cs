namespace nsStronghold
{
	/// <summary>
	/// 施設のマスターパラメータ。FacilityData.LoadParamFacility がサーバーの施設情報一覧から作る。
	/// </summary>
	public class ParamFacility
	{
		public eFacilityType mType;
		// 土地で占めるマス数（向き0のとき）。x が 0 の施設は土地に出ない
		public Point mSize;
		// 建設に必要な物資とデュカート、建設時間（秒）
		public ParamResource mResource;
		public int mDucat;
		public int mConstructionTime;
		public int mLevelMax;
		// 同時に持てる数
		public int mConstructionMax;
		// 建設条件 3件。カテゴリ -1 は条件なし
		public int[] mNeedCategory;
		public int[] mNeedType;
		public int[] mNeedLevel;

		/// <summary>
		/// 向きを反映したマス数。向き0以外は縦横を入れ替える
		/// </summary>
		public Point GetDirectionSize(eDirection direction)
		{
			if (direction == eDirection.DIRECTION_0)
			{
				return mSize;
			}
			return new Point(mSize.y, mSize.x);
		}
	}
}
