/*
 * Draws one clickable image button inside a stronghold list and reports presses through a
 * callback. Initialize sets the textures and the drawn size, and the setters choose the sound, the
 * disabled look and an optional message. OnGUI then draws the button at the position and enable
 * flag the parent passes down. On a press it plays the chosen sound and calls the delegate with
 * the argument stored by SetPushContactDelegate. An optional GuiMessage is drawn centred over the
 * button.
 */
using UnityEngine;

public class StrongholdAreaListElementButton : IStrongholdAreaListElement
{
	/// <summary>
	/// Chooses how a disabled button looks: DefaultGUI lets Unity draw a disabled button, and
	/// SimpleTexture draws the normal texture as a plain image that takes no input.
	/// </summary>
	public enum enDisableDisp
	{
		DefaultGUI,
		SimpleTexture
	}

	public enum enSe
	{
		NONE,
		OK,
		CANCEL
	}

	public delegate void PushContactDelegate(object _arg);

	private object m_Arg;
	private bool m_bVisible;
	private bool m_bEnable;
	private StrongholdAreaListElementButton.PushContactDelegate m_PushContactDelegate;
	private Texture2D m_nml_texture;
	private Texture2D m_hov_texture;
	private Vector2 m_size;
	private Vector2 m_view_size;
	private bool m_bUseMessage;
	private GuiMessage m_message;
	private GUIStyle m_style;
	private StrongholdAreaListElementButton.enSe m_se;
	private StrongholdAreaListElementButton.enDisableDisp m_DisableDisp;

	public StrongholdAreaListElementButton() : base()
	{
		this.m_bVisible = true;
		this.m_bEnable = true;
		this.m_bUseMessage = false;
		this.m_size = Vector2.zero;
		this.m_message = new GuiMessage();
		this.m_style = new GUIStyle();
		this.m_se = StrongholdAreaListElementButton.enSe.NONE;
		this.m_DisableDisp = StrongholdAreaListElementButton.enDisableDisp.DefaultGUI;
	}

	/// <summary>
	/// Same as the two-texture overload with no hover texture, so hover and active reuse the normal
	/// texture.
	/// </summary>
	public void Initialize(Texture2D _nml_texture)
	{
		this.m_bUseMessage = false;
		this.Initialize(_nml_texture, null);
	}

	/// <summary>
	/// The normal texture must be non-null, because its width and height set both ViewSize and
	/// Size. For example, a 120x40 texture gives a drawn rect of 120x40.
	/// </summary>
	public void Initialize(Texture2D _nml_texture, Texture2D _hov_texture)
	{
		this.m_nml_texture = _nml_texture;
		this.m_hov_texture = _hov_texture;
		this.m_style.normal.background = this.m_nml_texture;
		// Without a hover texture the button shows no visual change on hover or press.
		if (this.m_hov_texture != null)
		{
			this.m_style.hover.background = this.m_hov_texture;
			this.m_style.active.background = this.m_hov_texture;
		}
		else
		{
			this.m_style.hover.background = this.m_nml_texture;
			this.m_style.active.background = this.m_nml_texture;
		}
		this.m_view_size.x = (float) this.m_nml_texture.width;
		this.m_view_size.y = (float) this.m_nml_texture.height;
		this.m_size = this.m_view_size;
	}

	public void Update()
	{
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

	public Vector2 Size
	{
		get
		{
			return this.m_size;
		}
		set
		{
			this.m_size = value;
		}
	}

	public StrongholdAreaListElementButton.enDisableDisp DisableDisp
	{
		get
		{
			return this.m_DisableDisp;
		}
		set
		{
			this.m_DisableDisp = value;
		}
	}

	/// <summary>
	/// Draws nothing and handles no press while hidden. The button is active only when both the
	/// parent's flag and this button's own isEnable are true.
	/// </summary>
	public virtual void OnGUI(stStrongholdAreaDrawData _drawData)
	{
		if (!this.isVisible)
		{
			return;
		}
		// The global GUI.enabled is saved here and restored at the end, so this element's enable
		// state does not affect the elements drawn after it.
		bool enabled = GUI.enabled;
		bool bEnable = _drawData.bEnable && this.m_bEnable;
		bool bPushed = false;
		if (this.m_DisableDisp == StrongholdAreaListElementButton.enDisableDisp.DefaultGUI)
		{
			GUI.enabled = bEnable;
			if (GUI.Button(new Rect(_drawData.pos.x, _drawData.pos.y, this.m_view_size.x, this.m_view_size.y), new GUIContent(), this.m_style))
			{
				bPushed = true;
			}
		}
		else
		{
			// GUI stays enabled here, so the disabled look comes from DrawTexture below and not
			// from Unity's greyed-out style.
			GUI.enabled = true;
			if (bEnable)
			{
				if (GUI.Button(new Rect(_drawData.pos.x, _drawData.pos.y, this.m_view_size.x, this.m_view_size.y), new GUIContent(), this.m_style))
				{
					bPushed = true;
				}
			}
			else
			{
				GUI.DrawTexture(new Rect(_drawData.pos.x, _drawData.pos.y, this.m_view_size.x, this.m_view_size.y), this.m_style.normal.background);
			}
		}
		if (bPushed)
		{
			// A press counts only while GetDrag() returns zero or less. Otherwise it is dropped
			// with no sound and no callback.
			if (nsCommon.Common.GetTouchInput().GetDrag() <= 0)
			{
				switch (this.m_se)
				{
				case StrongholdAreaListElementButton.enSe.OK:
					nsCommon.Common.GetComSound().SetOk();
					break;
				case StrongholdAreaListElementButton.enSe.CANCEL:
					nsCommon.Common.GetComSound().SetCancel();
					break;
				}
				if (this.m_PushContactDelegate != null)
				{
					this.m_PushContactDelegate(this.m_Arg);
				}
			}
		}
		if (this.m_bUseMessage)
		{
			// Gives the message the button's centre point: position (10, 20) with view size 100x40
			// gives (60, 40).
			Vector2 msgPos = _drawData.pos + this.m_view_size * 0.5f;
			this.m_message.SetMsgPos(msgPos.x, msgPos.y);
			this.m_message.DrawGuiMsg();
		}
		GUI.enabled = enabled;
	}

	public Vector2 ViewSize
	{
		get
		{
			return this.m_view_size;
		}
		set
		{
			this.m_view_size = value;
		}
	}

	public StrongholdAreaListElementButton.enSe SE
	{
		get
		{
			return this.m_se;
		}
		set
		{
			this.m_se = value;
		}
	}

	/// <summary>
	/// Replaces any earlier delegate and argument; the same _arg is passed back on every press.
	/// </summary>
	public virtual void SetPushContactDelegate(StrongholdAreaListElementButton.PushContactDelegate _func, object _arg)
	{
		this.m_Arg = _arg;
		this.m_PushContactDelegate = _func;
	}

	/// <summary>
	/// Any SetMessage call turns the message on for good; only Initialize(Texture2D) turns it off
	/// again.
	/// </summary>
	public void SetMessage(nsMsgEnum.MsgEnumData.eMsgNum hMsgId, params object[] hArgs)
	{
		this.m_bUseMessage = true;
		this.m_message.SetMessage(hMsgId, 0, 0, hArgs);
	}

	public void SetMessage(string _msg)
	{
		this.m_bUseMessage = true;
		this.m_message.SetMessage(_msg, 0, 0);
	}
}
