/*
 * Shows a fading, scrollable list of story choices and reports the chosen story line index through
 * the end delegate. Initialize loads the backdrop and window textures, setup builds one button per
 * story line of type 0, and open starts the sequence. Update then moves Load, FadeIn and Idol, and
 * a fade-out ends in close. OnGUI draws the list during the fades and while idle. Clicking a
 * button records its story line index and calls close at once. close reports the index, or -1 if
 * nothing was chosen.
 */
using System.Collections.Generic;
using UnityEngine;

public class StrongholdSelectStoryDialog
{
	public class stAdvButton
	{
		/// <summary>
		/// Index into storylineList of the story line this button picks; it is reported as the
		/// result.
		/// </summary>
		public int m_storyLineIdx;

		public Texture2D m_nml_texture;

		public Texture2D m_hov_texture;
	}

	public delegate void EndDelegate(int _index);

	private enum enState
	{
		Stop,
		FadeIn,
		FadeOut,
		/// <summary>
		/// Lasts a single Update before the fade-in starts.
		/// </summary>
		Load,
		Idol
	}

	private enum enTexture
	{
		Black,
		Window,
		Max
	}

	private static float fade_time = 0.3f;

	private int m_priorty;
	private StrongholdSelectStoryDialog.enState m_status;
	private int m_select_index;
	private StrongholdSelectStoryDialog.EndDelegate m_end_delegate;
	private Texture2D[] mTextureList;

	private StrongholdSelectStoryDialog.stAdvButton[] mAdvButtonList;

	private nsGUI.ScrollGUI m_GUIScroll;
	private float m_alpha;

	/// <summary>
	/// Must run before OnGUI: mTextureList[0] is the backdrop and mTextureList[1] is the window
	/// frame.
	/// </summary>
	public void Initialize()
	{
		this.m_GUIScroll = new nsGUI.ScrollGUI();
		this.mTextureList = new Texture2D[2];
		this.mTextureList[0] = (nsCommon.Common.GetResources().Container(UnityResources.eType.EVENT_DIALOG).Data(0).Obj as Texture2D);
		this.mTextureList[1] = (nsCommon.Common.GetResources().Container(UnityResources.eType.DIALOG).Data(3).Obj as Texture2D);
	}

	public bool setup(int _mission_id, int _pri)
	{
		this.m_priorty = _pri;
		nsStory.StoryNetStoryMissionInfoData storymissionInfo = nsStory.ComStory.storyNetParamStoryInfo.storymissionInfo;
		List<StrongholdSelectStoryDialog.stAdvButton> list = new List<StrongholdSelectStoryDialog.stAdvButton>();
		// Story line types [0, 1, 0] produce two buttons holding indices 0 and 2.
		for (int i = 0; i < storymissionInfo.storylineList.Length; i++)
		{
			if (storymissionInfo.storylineList[i].storylineType == 0)
			{
				StrongholdSelectStoryDialog.stAdvButton button = new StrongholdSelectStoryDialog.stAdvButton();
				button.m_storyLineIdx = i;
				list.Add(button);
			}
		}
		this.mAdvButtonList = list.ToArray();
		return true;
	}

	public bool open()
	{
		this.m_GUIScroll.Reset();
		this.m_status = StrongholdSelectStoryDialog.enState.Load;
		// -1 is what close reports when the dialog ends without a choice.
		this.m_select_index = -1;
		this.m_alpha = 0f;
		return true;
	}

	public void Update()
	{
		this.m_GUIScroll.Update();
		switch (this.m_status)
		{
		case StrongholdSelectStoryDialog.enState.FadeIn:
			this.m_alpha += Time.deltaTime / StrongholdSelectStoryDialog.fade_time;
			if (this.m_alpha >= 1f)
			{
				this.m_alpha = 1f;
				this.m_status = StrongholdSelectStoryDialog.enState.Idol;
			}
			break;
		case StrongholdSelectStoryDialog.enState.FadeOut:
			this.m_alpha -= Time.deltaTime / StrongholdSelectStoryDialog.fade_time;
			if (this.m_alpha <= 0f)
			{
				this.m_alpha = 0f;
				// The delegate gets the index stored at this point: -1 unless a button was
				// clicked.
				this.close();
			}
			break;
		case StrongholdSelectStoryDialog.enState.Load:
			this.m_status = StrongholdSelectStoryDialog.enState.FadeIn;
			break;
		}
	}

	/// <summary>
	/// Calls the delegate before setting Stop. A delegate that calls open() then has its Load state
	/// overwritten by Stop.
	/// </summary>
	public void close()
	{
		if (this.m_end_delegate != null)
		{
			this.m_end_delegate(this.m_select_index);
		}
		this.m_status = StrongholdSelectStoryDialog.enState.Stop;
	}

	public void OnGUI()
	{
		switch (this.m_status)
		{
		case StrongholdSelectStoryDialog.enState.FadeIn:
		case StrongholdSelectStoryDialog.enState.FadeOut:
		// FadeIn and FadeOut share the idle drawing, so the buttons stay clickable during both
		// fades.
		case StrongholdSelectStoryDialog.enState.Idol:
			this.OnGUI_Idol();
			break;
		}
	}

	public void SetEndDelegate(StrongholdSelectStoryDialog.EndDelegate _delegate)
	{
		this.m_end_delegate = _delegate;
	}

	private void OnGUI_Idol()
	{
		int posX = 100;
		int posY = 96;
		int viewWidth = 483;
		int viewHeight = 277;
		int scrollbarWidth = 15;
		int buttonOffsetX = 120;
		int buttonWidth = 280;
		int buttonHeight = 60;
		GUI.depth = this.m_priorty;
		GUIStyle style = new GUIStyle();
		GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, this.m_alpha);
		// The backdrop is drawn at twice the screen size before SetupResolutionForGUI, so it
		// covers the screen in raw pixel units.
		GUI.DrawTexture(new Rect(0f, 0f, (float)(nsCommon.Common.ScreenWidth * 2), (float)(nsCommon.Common.ScreenHeight * 2)), this.mTextureList[0]);
		nsCommon.Common.SetupResolutionForGUI();
		GUI.DrawTexture(new Rect((float)posX, (float)posY, (float)this.mTextureList[1].width, (float)this.mTextureList[1].height), this.mTextureList[1]);
		this.m_GUIScroll.SetViewArea(posX, posY, (float)viewWidth, (float)viewHeight);
		// Content height is 60 per button. Three buttons give 180, which fits inside the 277-high
		// view.
		this.m_GUIScroll.SetContentArea(posX, posY, (float)viewWidth, (float)(this.mAdvButtonList.Length * buttonHeight));
		this.m_GUIScroll.SetFakeVerticalScrollbar(posX + viewWidth - scrollbarWidth, posY);
		this.m_GUIScroll.Begin();
		for (int i = 0; i < this.mAdvButtonList.Length; i++)
		{
			style.normal.background = this.mAdvButtonList[i].m_nml_texture;
			style.hover.background = this.mAdvButtonList[i].m_hov_texture;
			// Button i is placed 60*i below the top, 120 to the right of the list's left edge.
			if (GUI.Button(new Rect((float)(posX + buttonOffsetX), (float)(posY + buttonHeight * i), (float)buttonWidth, (float)buttonHeight), string.Empty, style))
			{
				this.m_select_index = this.mAdvButtonList[i].m_storyLineIdx;
				// A click closes at once with no fade-out and sets the state to Stop.
				this.close();
			}
		}
		this.m_GUIScroll.End();
		// Sets alpha back to 1 and keeps the colour channels, so GUI code drawn afterwards is
		// fully opaque.
		GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, 1f);
	}
}
