/*
 * Loads the binary battle table from Resources when Update is called while the state is Load. It
 * parses the table into scBattleMasterData entries, each with its character list, and then moves
 * to Wait, which isReady reports. MasterDataLoad must be called first, because the state starts at
 * End. GetBattleDataFromId looks entries up by id once loading has finished.
 */
using System.IO;		//	BinaryReader参照

namespace nsStory
{
	public class scBattleCharacterData
	{
		public uint m_dummyNo;
	}

	public class scBattleMasterData
	{
		public uint						m_id;
		public scBattleCharacterData[]	m_character;
	}
	/// <summary>
	/// バトルクラス
	/// </summary>
	public class StoryBattleMaster
	{
		// フェーズ定義
		private enum eState{
			Load,			// セットアップ
			Wait,			// 状態安定中
			End,			// 処分フェーズ
		}

		private scBattleMasterData[]	m_MasterDataList;
		/// <summary>
		/// Starts at End, so Update does nothing until MasterDataLoad sets Load.
		/// </summary>
		eState							m_Status = eState.End;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public StoryBattleMaster()
		{
		}

		/// <summary>
		/// 初期化
		/// </summary>
		public void initialize()
		{
			// なし
		}

		/// <summary>
		/// 開始の呼び出し
		/// </summary>
		public void MasterDataLoad()
		{
			m_Status = eState.Load;
		}

		/// <summary>
		/// 更新
		/// </summary>
		public void Update()
		{
			switch( m_Status )
			{
			case eState.Load:
				{
					UnityEngine.TextAsset tt = UnityEngine.Resources.Load( "Story/BattleTbl" ) as UnityEngine.TextAsset;
					if( tt == null )
					{
						// A missing asset leaves the state at Load, so the load is tried again on
						// every Update.
						break;
					}
					
					nsCommon.Common.DebugLog( "battlelist size : " + tt.bytes.Length.ToString() );
					
					// バイナリに変換
					MemoryStream ms = new MemoryStream( tt.bytes );
					// 読み込み変換
					BinaryReader brStoryInfo = new BinaryReader( (Stream)ms);
					
					// マスターデータを作成する
					CreateMasterDataList( brStoryInfo );
					
					// Set only after CreateMasterDataList has returned.
					m_Status = eState.Wait;
				}
				break;
				
			case eState.Wait:
				// バトル
				break;
			case eState.End:
				// 終了状態
				break;
			}
		}
		/// <summary>
		/// Reads a uint32 entry count, then for each entry a uint32 id, a uint32 character count
		/// and that many uint32 values, little-endian as BinaryReader reads them. For example,
		/// count 1, id 5 and two characters take 4+4+4+8 = 20 bytes. Data shorter than the counts
		/// makes ReadUInt32 throw EndOfStreamException.
		/// </summary>
		private bool CreateMasterDataList( BinaryReader _br )
		{
			uint mdlNum = _br.ReadUInt32();
			nsCommon.Common.DebugLog( "list num : " + mdlNum.ToString() );

			m_MasterDataList = new scBattleMasterData[mdlNum];

			for( uint i=0; i<mdlNum; i++ )
			{
				scBattleMasterData mstData = new scBattleMasterData();
				m_MasterDataList[i] = mstData;

				mstData.m_id = _br.ReadUInt32();

				uint cNum = _br.ReadUInt32();
				mstData.m_character = new scBattleCharacterData[cNum];

				for( uint j=0; j<cNum; j++ )
				{
					scBattleCharacterData	cd = new scBattleCharacterData();
					mstData.m_character[j] = cd;
					cd.m_dummyNo = _br.ReadUInt32();
				}
			}

			return true;
		}

		/// <summary>
		/// A linear search that returns the first entry with the id, or null. The list is only
		/// assigned during loading, so call this after isReady is true.
		/// </summary>
		public scBattleMasterData GetBattleDataFromId( uint _id )
		{
			foreach( scBattleMasterData data in m_MasterDataList )
			{
				if( data.m_id == _id ){
					return data;
				}
			}
			return null;
		}


		// ストーリーの処理中かどうか
		public bool isReady
		{
			get
			{
				// True only after a parse has finished and moved the state to Wait.
				if( m_Status == eState.Wait) return true;
				else return false;
			}
		}
	};
}
