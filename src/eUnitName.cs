/// <summary>
/// ユニット名( 値は CharaIdImport.eCharaId のキャラID )
/// </summary>
public enum eUnitName
{
	/// <summary>
	/// Each member takes its value from a character ID, so a cast value compares directly with
	/// CharaIdImport.eCharaId.
	/// </summary>
	e009_NPCUNIT0001_CHAR01 = (int)nsCardParam2.CharaIdImport.eCharaId.eEMPIRE_COM,
	e025_NPCUNIT0005_CHAR10 = (int)nsCardParam2.CharaIdImport.eCharaId.eEMPIRE_LEADER,
	e040_NPCUNIT0008_CHAR12 = (int)nsCardParam2.CharaIdImport.eCharaId.eJULIANA,
	e057_NPCUNIT0010_CHAR02 = (int)nsCardParam2.CharaIdImport.eCharaId.eCALAMITY,
	e074_NPCUNIT0013_CHAR03 = (int)nsCardParam2.CharaIdImport.eCharaId.eREBEL_SOL,
}
