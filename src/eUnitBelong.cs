/// <summary>
/// 所属( eCharaBelong の順。名前は DefArmy.belongNameList の頭文字 )
/// </summary>
public enum eUnitBelong
{
	eR = 1,
}
