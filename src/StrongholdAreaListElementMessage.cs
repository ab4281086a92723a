/*
 * Wraps a GuiMessage as a list element whose size is the measured size of its text. When the
 * message's font size is changed and the element sits inside a scroll view, drawing steps out of
 * that scroll view. It draws in an unscaled group and then reopens the scroll view. Otherwise it
 * just draws the message at the given position. Callers set the text through GetMessage().
 */
using UnityEngine;

public class StrongholdAreaListElementMessage : IStrongholdAreaListElement
{
	private bool m_bVisible;
	private GuiMessage m_message;

	public StrongholdAreaListElementMessage() : base()
	{
		this.m_bVisible = true;
		this.m_message = new GuiMessage();
	}

	public void Initialize()
	{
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
			return true;
		}
		set
		{
		}
	}

	/// <summary>
	/// The height is what a Scroll container adds to place the next element, so the text's measured
	/// height sets the row spacing.
	/// </summary>
	public Vector2 Size
	{
		get
		{
			return new Vector2((float) this.m_message.TotalMsgWidth, (float) this.m_message.TotalMsgHei);
		}
	}

	public void OnGUI(stStrongholdAreaDrawData _drawData)
	{
		if (!this.isVisible)
		{
			return;
		}
		// Changed font sizes go through a path that ends the enclosing scroll view and draws in an
		// identity-matrix group. Begin() is then called again, so the elements after this one
		// still draw inside the scroll view.
		if (this.m_message.FontChangeSizeFlg)
		{
			if (_drawData.scroll != null)
			{
				Matrix4x4 matrix = GUI.matrix;
				// Scales the group rect by 19 divided by the font size. At FontSize 19 the scale
				// is 1, and at 38 the view area is halved.
				float scale = 19f / this.m_message.FontSize;
				_drawData.scroll.End();
				GUI.matrix = Matrix4x4.identity;
				GUI.BeginGroup(new Rect(_drawData.scroll.ViewArea.x * scale, _drawData.scroll.ViewArea.y * scale, _drawData.scroll.ViewArea.width * scale, _drawData.scroll.ViewArea.height * scale));
				Vector2 msgPos = Vector2.zero;
				// Makes the position relative to the group origin and applies the scroll offset.
				// The X term adds ScrollPos.x, while the Y term subtracts ScrollPos.y.
				msgPos.x = _drawData.pos.x - _drawData.scroll.ViewArea.x + _drawData.scroll.ScrollPos.x;
				msgPos.y = _drawData.pos.y - _drawData.scroll.ViewArea.y - _drawData.scroll.ScrollPos.y;
				this.m_message.SetMsgPos(msgPos.x, msgPos.y);
				this.m_message.DrawGuiMsg();
				// Restores the matrix saved before the group; the scroll view is reopened only
				// after the group has ended.
				GUI.matrix = matrix;
				GUI.EndGroup();
				_drawData.scroll.Begin();
			}
			else
			{
				this.m_message.SetMsgPos(_drawData.pos.x, _drawData.pos.y);
				this.m_message.DrawGuiMsg();
			}
		}
		else
		{
			this.m_message.SetMsgPos(_drawData.pos.x, _drawData.pos.y);
			this.m_message.DrawGuiMsg();
		}
	}

	public GuiMessage GetMessage()
	{
		return this.m_message;
	}
}
