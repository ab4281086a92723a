namespace nsFormation
{
	/// <summary>
	/// 	編成項目のアニメーションラベル (素材の色).
	/// </summary>
	public enum formation_editDeck_anm : short
	{
		/// <summary>
		/// Label 0 is the red default of the material anim, so yellow is the next label.
		/// </summary>
		MATERIAL_COLOR_YELLOW = 1,
	}
}
