// Stands in for the HGL login SDK. The login view reports "not signed in" at once.
using UnityEngine;

namespace HGLPlugin
{
	public enum HGLBuildEnv
	{
		KP_BUILD_ENV_REAL,
	}

	public interface HGLCallback
	{
		void DidFinishedHGLogin(bool isSuccess, string accessToken, string drametorID);
	}
}

public class HGLPluginController : MonoBehaviour
{
	private HGLPlugin.HGLCallback m_Callback;

	public void Initialize(HGLPlugin.HGLBuildEnv env, string clientId, string secretKey, HGLPlugin.HGLCallback callback)
	{
		m_Callback = callback;
	}

	public void ShowHGLoginView()
	{
		if (m_Callback != null) m_Callback.DidFinishedHGLogin(false, null, null);
	}
}
