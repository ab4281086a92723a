/*
 * Adds storage state to FacilityBase: the stored facilities, and the storage limit and time for
 * the current level and the next.
 */
namespace nsStronghold
{
	/// <summary>
	/// コンテナ。格納した施設の一覧と、格納数の上限・格納にかかる時間（秒）を持つ
	/// </summary>
	public class FacilityContainer : FacilityBase
	{
		private int mAssignCardId;
		private int mStorageMax;
		private StorageFacility[] mStorageList;
		private int mStorageTime;
		private int mNextStorageMax;
		private int mNextStorageTime;

		public int AssignCardId{
			get{return mAssignCardId;}
			set{mAssignCardId = value;}
		}
		public int StorageMax{
			get{return mStorageMax;}
			set{mStorageMax = value;}
		}
		public StorageFacility[] StorageList{
			get{return mStorageList;}
			set{mStorageList = value;}
		}
		public int StorageTime{
			get{return mStorageTime;}
			set{mStorageTime = value;}
		}
		public int NextStorageMax{
			get{return mNextStorageMax;}
			set{mNextStorageMax = value;}
		}
		public int NextStorageTime{
			get{return mNextStorageTime;}
			set{mNextStorageTime = value;}
		}

		/// <summary>
		/// 格納している施設のうち指定種別の数
		/// </summary>
		public int GetFacilityTypeCount(eFacilityType type)
		{
			int count = 0;
			// A container that has received no list counts as empty.
			if (mStorageList == null)
			{
				return count;
			}
			for (int i = 0; i < mStorageList.Length; i++)
			{
				// Each stored entry's type is a number, so it is cast to compare it against the
				// enum.
				if ((eFacilityType)mStorageList[i].type == type)
				{
					count++;
				}
			}
			return count;
		}
	}
}
