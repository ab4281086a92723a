/*
 * Runs a modal dialog: a full-screen fade backdrop, a window texture of a chosen size, and a root
 * layout of list elements. Open starts a fade-in to the Idol state, and Close fades back out to
 * Stop, calling the close delegate once. Update drives the fade and updates the elements, and
 * OnGUI draws everything with alpha equal to the fade value. Initialize must run before the first
 * OnGUI, because it loads the backdrop texture. Setting Window marks the window texture for
 * loading, and that happens lazily inside OnGUI.
 */
using UnityEngine;

public class StrongholdSelectDialogWindow : MonoBehaviour
{
	public delegate void CloseDelegate();

	private enum enStatus
	{
		Stop,
		FadeIn,
		Idol,
		FadeOut
	}

	public enum enWindow
	{
		S,
		M,
		L,
		LL
	}

	/// <summary>
	/// Fade duration in seconds; Update uses the same 0.3 for the alpha step.
	/// </summary>
	private const float fadeTime = 0.3f;
	public GUISkin guiSkin;
	private Vector2 m_position;
	private StrongholdAreaListElementLayout m_RootLayout;
	private bool m_bVisible;
	private bool m_bEnable;
	private StrongholdSelectDialogWindow.enStatus m_state;
	private bool m_bWindowTextureRead;
	private StrongholdSelectDialogWindow.enWindow m_window;
	private float m_fFadeAlpha;
	private Texture2D m_WindowTexture;
	private Texture2D m_FadeTexture;
	private StrongholdSelectDialogWindow.CloseDelegate m_CloseDelegate;

	protected StrongholdSelectDialogWindow() : base()
	{
		this.m_bVisible = true;
		this.m_bEnable = true;
		this.m_bWindowTextureRead = false;
		this.m_WindowTexture = null;
		this.m_RootLayout = new StrongholdAreaListElementLayout();
	}

	/// <summary>
	/// Clears every element from the root layout and drops the current window texture, so Window
	/// must be set again before the frame shows.
	/// </summary>
	public virtual void Initialize()
	{
		this.m_bVisible = true;
		this.m_bEnable = true;
		this.m_bWindowTextureRead = false;
		this.m_WindowTexture = null;
		this.m_state = StrongholdSelectDialogWindow.enStatus.Stop;
		this.m_RootLayout.Initialize();
		this.m_FadeTexture = (nsCommon.Common.GetResources().Container(UnityResources.eType.DIALOG).Data(0).Obj as Texture2D);
	}

	public StrongholdSelectDialogWindow.enWindow Window
	{
		get
		{
			return this.m_window;
		}
		// Setting the same size again does not reload a window texture already loaded.
		set
		{
			if (this.m_window == value && this.m_WindowTexture != null)
			{
				return;
			}
			this.m_window = value;
			this.m_bWindowTextureRead = true;
		}
	}

	/// <summary>
	/// Always restarts from alpha 0, even if a fade-out was partly done.
	/// </summary>
	public virtual void Open()
	{
		this.m_state = StrongholdSelectDialogWindow.enStatus.FadeIn;
		this.m_fFadeAlpha = 0f;
	}

	/// <summary>
	/// Fades out from the current alpha, so closing during a fade-in takes less than the full 0.3
	/// s.
	/// </summary>
	public virtual void Close()
	{
		this.m_state = StrongholdSelectDialogWindow.enStatus.FadeOut;
	}

	public void Update()
	{
		if (this.m_state == StrongholdSelectDialogWindow.enStatus.Stop)
		{
			return;
		}
		switch (this.m_state)
		{
		case StrongholdSelectDialogWindow.enStatus.FadeIn:
			// At 60 fps each frame adds about 0.0167 / 0.3 = 0.056, so Idol is reached after
			// roughly 18 frames.
			this.m_fFadeAlpha += Time.deltaTime / 0.3f;
			if (this.m_fFadeAlpha > 1f)
			{
				this.m_fFadeAlpha = 1f;
				this.m_state = StrongholdSelectDialogWindow.enStatus.Idol;
			}
			break;
		case StrongholdSelectDialogWindow.enStatus.FadeOut:
			this.m_fFadeAlpha -= Time.deltaTime / 0.3f;
			if (this.m_fFadeAlpha < 0f)
			{
				this.m_fFadeAlpha = 0f;
				this.m_state = StrongholdSelectDialogWindow.enStatus.Stop;
				// Runs once per close, after the state is already Stop, so the delegate can call
				// Open again.
				if (this.m_CloseDelegate != null)
				{
					this.m_CloseDelegate();
				}
			}
			break;
		}
		this.m_RootLayout.Update();
	}

	/// <summary>
	/// Loads the texture matching m_window only while the read flag is set; resource slots 1 to 4
	/// correspond to S, M, L and LL.
	/// </summary>
	public void UpdateWindow()
	{
		if (this.m_bWindowTextureRead)
		{
			switch (this.m_window)
			{
			case StrongholdSelectDialogWindow.enWindow.S:
				this.m_WindowTexture = (nsCommon.Common.GetResources().Container(UnityResources.eType.DIALOG).Data(1).Load(string.Empty, -1) as Texture2D);
				break;
			case StrongholdSelectDialogWindow.enWindow.M:
				this.m_WindowTexture = (nsCommon.Common.GetResources().Container(UnityResources.eType.DIALOG).Data(2).Load(string.Empty, -1) as Texture2D);
				break;
			case StrongholdSelectDialogWindow.enWindow.L:
				this.m_WindowTexture = (nsCommon.Common.GetResources().Container(UnityResources.eType.DIALOG).Data(3).Load(string.Empty, -1) as Texture2D);
				break;
			case StrongholdSelectDialogWindow.enWindow.LL:
				this.m_WindowTexture = (nsCommon.Common.GetResources().Container(UnityResources.eType.DIALOG).Data(4).Load(string.Empty, -1) as Texture2D);
				break;
			}
		}
		// The flag is cleared only after a texture is present, so a load that returns null is
		// tried again on the next OnGUI.
		if (this.m_WindowTexture != null)
		{
			this.m_bWindowTextureRead = false;
			// Centres the window on the point (400, 240). A 500x300 texture is placed at (150,
			// 90), which is also where the root layout's elements are measured from.
			this.m_position.x = 400f - (float)this.m_WindowTexture.width * 0.5f;
			this.m_position.y = 240f - (float)this.m_WindowTexture.height * 0.5f;
		}
	}

	public virtual bool AddElement(IStrongholdAreaListElement _element, Vector2 _pos)
	{
		return this.m_RootLayout.AddElement(_element, _pos);
	}

	public virtual bool RemoveElement(IStrongholdAreaListElement _element)
	{
		return this.m_RootLayout.RemoveElement(_element);
	}

	public virtual bool RemoveElementAll()
	{
		return this.m_RootLayout.RemoveElementAll();
	}

	public void OnGUI()
	{
		if (!this.isVisible)
		{
			return;
		}
		// Nothing is drawn while stopped, including the backdrop.
		if (this.m_state == StrongholdSelectDialogWindow.enStatus.Stop)
		{
			return;
		}
		Color color = GUI.color;
		GUI.skin = this.guiSkin;
		GUI.depth = 5;
		GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, this.m_fFadeAlpha);
		this.UpdateWindow();
		// The backdrop is drawn before SetupResolutionForGUI, so it covers the screen in real
		// pixel units. The window and elements below use the resolution that call sets.
		GUI.DrawTexture(new Rect(0f, 0f, (float)nsCommon.Common.ScreenWidth, (float)nsCommon.Common.ScreenHeight), this.m_FadeTexture);
		nsCommon.Common.SetupResolutionForGUI();
		if (this.m_WindowTexture != null)
		{
			// Writes into the shared skin's box style, so any other user of guiSkin also sees this
			// window texture.
			this.guiSkin.box.normal.background = this.m_WindowTexture;
			GUI.Box(new Rect(this.m_position.x, this.m_position.y, (float)this.guiSkin.box.normal.background.width, (float)this.guiSkin.box.normal.background.height), string.Empty);
		}
		bool enabled = GUI.enabled;
		// Elements can be clicked only when the fade-in has finished; during both fades they are
		// drawn disabled.
		bool bEnable = this.isEnable && this.m_state == StrongholdSelectDialogWindow.enStatus.Idol;
		GUI.enabled = bEnable;
		stStrongholdAreaDrawData drawData = new stStrongholdAreaDrawData();
		drawData.pos = this.m_position;
		drawData.bEnable = bEnable;
		this.m_RootLayout.OnGUI(drawData);
		// Restores the default skin, the saved enabled flag and the saved colour, so the fade
		// alpha does not carry into other GUI code.
		GUI.skin = null;
		GUI.enabled = enabled;
		GUI.color = color;
	}

	public bool isVisible
	{
		get
		{
			return this.m_bVisible;
		}
		set
		{
			this.m_bVisible = value;
		}
	}

	public bool isEnable
	{
		get
		{
			return this.m_bEnable;
		}
		set
		{
			this.m_bEnable = value;
		}
	}

	/// <summary>
	/// True during fade-in, idle and fade-out; false only once fully stopped.
	/// </summary>
	public bool isOpen
	{
		get
		{
			return this.m_state != StrongholdSelectDialogWindow.enStatus.Stop;
		}
	}

	public void SetCloseDelegate(StrongholdSelectDialogWindow.CloseDelegate _delegate)
	{
		this.m_CloseDelegate = _delegate;
	}
}
