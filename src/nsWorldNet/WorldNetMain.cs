/*
 * Builds and sends world and login requests for one DbAccess connection and picks how each reply
 * is parsed. Each SendReq method sets the target host through LoginNetUrl, gathers user and client
 * values, and passes them as a string array to SendDbAccessReq. SendDbAccessReq forwards the enum
 * as an int to the base class. Replies are read through RecvDbAccessReq, and UpdateAccess chooses
 * the reply class to parse for each request type. Some senders set the URL and others keep
 * whatever NetUrl the previous call left, so call order decides the host.
 */
using System.Collections.Generic;

namespace nsWorldNet
{
	public class WorldNetMain : nsNetBase.ComNetBase
	{
		/// <summary>
		/// sendParam is a static field, so its initializer has already run when this constructor
		/// passes it to the base.
		/// </summary>
		public WorldNetMain( DbAccess db ) : base( db, sendParam )
		{
			
		}
		
		/// <summary>
		/// Thin wrapper over the base NetUrl; assigning it changes the host that every later
		/// request goes to until it is set again.
		/// </summary>
		public string LoginNetUrl
		{
			get
			{
				return NetUrl;
			}
			
			set
			{
				NetUrl = value;
			}
		}
		
		/// <summary>
		/// Each entry pairs a request path with its parameter names. The value arrays built by the
		/// SendReq methods must match these names in order and count, for example six values for
		/// the first entry.
		/// </summary>
		private static readonly nsNetBase.ComNetBaseSendParam[] sendParam =
		{
			new nsNetBase.ComNetBaseSendParam( "gallia_login/world/login", new string[] { "accid", "ticket", "platform", "version", "assetVersion", "review" } ),
			new nsNetBase.ComNetBaseSendParam( "gallia_sh/system/worldLogin", new string[] { "accid", "loginID", "platform" } ),
			new nsNetBase.ComNetBaseSendParam( "gallia_sh/system/registerUser", new string[] { "accid", "userName", "country", "loginID", "platform" } ),
			new nsNetBase.ComNetBaseSendParam( "gallia_sh/system/migration", new string[] { "accid", "country", "loginID", "platform" } ),
			new nsNetBase.ComNetBaseSendParam( "gallia_login/world/infoList", new string[] { "pageNum" } ),
			new nsNetBase.ComNetBaseSendParam( "gallia_login/world/information", new string[] { "infoId" } ),
			new nsNetBase.ComNetBaseSendParam( "gallia_sh/system/checkName", new string[] { "userName", "accid" } ),
			new nsNetBase.ComNetBaseSendParam( "gallia_sh/system/warCondition", new string[] { "accid" } ),
			// WorldNetParamTypeの並びと一致するように要素を追加すること
		};
		
		/// <summary>
		/// The enum is cast to int because the base methods take the request type as a plain int.
		/// </summary>
		public bool SendDbAccessReq( eWorldNetParamType paramType, string[] sendParamData )
		{
			return SendDbAccessRequest( ( int )paramType, sendParamData );
		}
		
		public bool SendDbAccessReqList( eWorldNetParamType paramType, List<string>[] sendParamList )
		{
			return SendDbAccessRequestList( ( int )paramType, sendParamList );
		}
		
		public bool RecvDbAccessReq( out bool bSuccess, ref nsNetBase.ComNetBaseParam outParam, eWorldNetParamType paramType )
		{
			return RecvDbAccessRequest( out bSuccess, ref outParam, ( int )paramType );
		}
		
		/// <summary>
		/// Returns true only when both the account id and the ticket are non-null. Otherwise the
		/// senders below put the id from ComOption.GetPrivilixId in the accid slot.
		/// </summary>
		private bool CheckId()
		{
			if( nsCommon.ComUser.ComUserGetAccId() != null && nsCommon.ComUser.ComUserGetTicketId() != null) 
			{
				return true ;
			}
			return false;
		}
		
		/// <summary>
		/// The last value is 1 when ComUserGetServerZeroFlg is set and 0 otherwise, and it fills
		/// the "review" slot.
		/// </summary>
		public bool SendReqPrivilixLogin()
		{
			int HAssetsversion 	= nsCommon.ComAssetBundle.ComAssetBundleGetAssetsVerNo();
			int HisReview = 0 ;
			
			LoginNetUrl = HttpAdrData.GetLoginNetUrl();
			nsCommon.Common.DebugLog( "LoginNetUrl -> " + LoginNetUrl );
			
			if(nsCommon.ComUser.ComUserGetServerZeroFlg())
			{
				HisReview = 1;
			}
			
			if( CheckId() ) 
			{
				return SendDbAccessReq(eWorldNetParamType.PRIVILIX_LOGIN, 
				                       new string[] { nsCommon.ComUser.ComUserGetAccId(),
														nsCommon.ComUser.ComUserGetTicketId(),
														nsCommon.Common.GetPlatform().ToString(),
														nsCommon.Common.GetRomVersion().ToString(),
														HAssetsversion.ToString(),
														HisReview.ToString()} );
			}
			
			// Without a stored account id and ticket, "0" fills the ticket slot next to the id
			// from GetPrivilixId.
			string OAHACCOut = "0";
			
			return SendDbAccessReq(eWorldNetParamType.PRIVILIX_LOGIN, 
			                       new string[] { nsCommon.ComOption.GetPrivilixId().ToString(), 
													OAHACCOut.ToString(),
													nsCommon.Common.GetPlatform().ToString(),
													nsCommon.Common.GetRomVersion().ToString(),
													HAssetsversion.ToString(),
													HisReview.ToString()} );
		}
		
		public bool SendReqWorldLogin()
		{
			LoginNetUrl = "http://" + ComWorld.SelectWorldNetUrl + "/";
			if( CheckId() ) 
			{
				return SendDbAccessReq(eWorldNetParamType.WORLD_LOGIN, 
				                       new string[] { nsCommon.ComUser.ComUserGetAccId().ToString()
														,nsCommon.ComUser.ComUserGetLoginId().ToString()
														,nsCommon.Common.GetPlatform().ToString()} );
				
			}
			return SendDbAccessReq(eWorldNetParamType.WORLD_LOGIN, 
			                       new string[] { nsCommon.ComOption.GetPrivilixId().ToString()
													,nsCommon.ComUser.ComUserGetLoginId().ToString()
													,nsCommon.Common.GetPlatform().ToString()} );
			
			
		}
		
		public bool SendReqInfomationList( int hPageNo )
		{
			// Info list and single-info requests both go to the common URL rather than the login
			// or world host.
			LoginNetUrl = HttpAdrData.GetComNetCommonUrl();
			return SendDbAccessReq(eWorldNetParamType.INFOMATION_LIST, 
			                       new string[] { hPageNo.ToString() } );
		}
		
		public bool SendReqInfomation( int hInfoId )
		{
			LoginNetUrl = HttpAdrData.GetComNetCommonUrl();
			return SendDbAccessReq(eWorldNetParamType.INFOMATION, 
			                       new string[] { hInfoId.ToString() } );
		}
		
		/// <summary>
		/// This method does not set LoginNetUrl, so the request goes to whichever host the last
		/// URL-setting call chose.
		/// </summary>
		public bool SendReqRegisterUser(WorldNetReqRegisterUserData hParam)
		{
			if( CheckId() ) 
			{
				return SendDbAccessReq(eWorldNetParamType.REGIST_USER, 
				                       new string[] { nsCommon.ComUser.ComUserGetAccId().ToString(),
														hParam.userName,
														hParam.country.ToString(),
														nsCommon.ComUser.ComUserGetLoginId().ToString(),
														nsCommon.Common.GetPlatform().ToString()} );
			}
			
			return SendDbAccessReq(eWorldNetParamType.REGIST_USER, 
			                       new string[] { nsCommon.ComOption.GetPrivilixId().ToString(), 
													hParam.userName,
													hParam.country.ToString(),
													nsCommon.ComUser.ComUserGetLoginId().ToString(),
													nsCommon.Common.GetPlatform().ToString()} );
		}
		
		/// <summary>
		/// The country is sent as the decimal text of the short, so 3 becomes "3".
		/// </summary>
		public bool SendReqMigrationData(short hCountry)
		{
			if( CheckId() ) 
			{
				return SendDbAccessReq(eWorldNetParamType.MIGRATTION, 
				                       new string[] { nsCommon.ComUser.ComUserGetAccId().ToString(),
														hCountry.ToString(),
														nsCommon.ComUser.ComUserGetLoginId().ToString(),
														nsCommon.Common.GetPlatform().ToString()} );
			}
			
			return SendDbAccessReq(eWorldNetParamType.MIGRATTION, 
			                       new string[] { nsCommon.ComOption.GetPrivilixId().ToString(),
													hCountry.ToString(),
													nsCommon.ComUser.ComUserGetLoginId().ToString(),
													nsCommon.Common.GetPlatform().ToString()} );
		}
		
		/// <summary>
		/// The account id is used without a CheckId test, so a null id goes into the array as it
		/// is.
		/// </summary>
		public bool SendReqCheckName(string hName)
		{
			return SendDbAccessReq(eWorldNetParamType.CHECK_NAME,
									new string[] { hName,
													nsCommon.ComUser.ComUserGetAccId()} );
		}
		
		/// <summary>
		/// Like SendReqCheckName, this sends only the account id, to the current NetUrl.
		/// </summary>
		public bool SendReqWarCondition()
		{
			return SendDbAccessReq(eWorldNetParamType.WAR_CONDITION,
									new string[] { nsCommon.ComUser.ComUserGetAccId()} );
		}
		
		/// <summary>
		/// Maps the int request type to the reply class that GetData parses. For example,
		/// WORLD_LOGIN parses WorldNetWorldLoginData. A type with no branch leaves bSuccess false.
		/// </summary>
		protected override bool UpdateAccess( int paramType )
		{
			bool bSuccess = false;
			
			if( paramType == ( int )eWorldNetParamType.PRIVILIX_LOGIN ) 
			{
				bSuccess = GetData<WorldNetPrivilixLoginData>();
			}
			else if( paramType == ( int )eWorldNetParamType.WORLD_LOGIN ) 
			{
				bSuccess = GetData<WorldNetWorldLoginData>();
			}
			else if( paramType == ( int )eWorldNetParamType.REGIST_USER ) 
			{
				bSuccess = GetData<WorldNetRegisterUserData>();
			}
			else if( paramType == ( int )eWorldNetParamType.MIGRATTION ) 
			{
				bSuccess = GetData<WorldNetMigration>();
			}
			else if( paramType == ( int )eWorldNetParamType.INFOMATION_LIST ) 
			{
				bSuccess = GetData<WorldNetInfomationList>();
			}
			else if( paramType == ( int )eWorldNetParamType.INFOMATION ) 
			{
				bSuccess = GetData<WorldNetInfomation>();
			}
			else if( paramType == ( int )eWorldNetParamType.CHECK_NAME ) 
			{
				bSuccess = GetData<WorldNetCheckName>();
			}
			else if( paramType == ( int )eWorldNetParamType.WAR_CONDITION ) 
			{
				bSuccess = GetData<WorldNetWarCondition>();
			}
			return bSuccess;
		}
	}
}
