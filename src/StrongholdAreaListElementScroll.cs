/*
 * Stacks child elements vertically inside an nsGUI.ScrollGUI view. Size is the visible area and
 * ContentSize is the scrollable area. OnGUI sets both on the scroll view, opens it, then draws
 * each child one below the other by adding that child's Size.y. The scroll view is passed down, so
 * message children can end and reopen it while drawing. Update advances the scroll view before
 * updating the children.
 */
using System.Collections.Generic;
using UnityEngine;

public class StrongholdAreaListElementScroll : IStrongholdAreaListElement
{
	private class ItemElement
	{
		public IStrongholdAreaListElement m_element;
	}

	/// <summary>
	/// Width of the scrollbar, which is placed this far in from the right edge of the content area.
	/// </summary>
	private const float scroll_ver_width = 15f;

	private bool m_bVisible;
	private bool m_bEnable;
	private Vector2 m_size;
	private Vector2 m_ContentSize;
	private List<StrongholdAreaListElementScroll.ItemElement> m_ElementList;
	private nsGUI.ScrollGUI m_ScrollGUI;

	public StrongholdAreaListElementScroll() : base()
	{
		this.m_bVisible = true;
		this.m_bEnable = true;
		this.m_size = Vector2.zero;
		this.m_ElementList = new List<StrongholdAreaListElementScroll.ItemElement>();
		this.m_ScrollGUI = new nsGUI.ScrollGUI();
	}

	/// <summary>
	/// Also resets the scroll view, so reopened content starts from its reset state.
	/// </summary>
	public void Initialize()
	{
		this.m_bVisible = true;
		this.m_bEnable = true;
		this.m_size = Vector2.zero;
		this.m_ElementList.Clear();
		this.m_ScrollGUI.Reset();
	}

	public void Update()
	{
		this.m_ScrollGUI.Update();
		foreach (StrongholdAreaListElementScroll.ItemElement current in this.m_ElementList)
		{
			current.m_element.Update();
		}
	}

	/// <summary>
	/// Children are drawn in the order they are added, and that order alone sets their vertical
	/// positions.
	/// </summary>
	public virtual bool AddElement(IStrongholdAreaListElement _element)
	{
		StrongholdAreaListElementScroll.ItemElement itemElement = new StrongholdAreaListElementScroll.ItemElement();
		itemElement.m_element = _element;
		this.m_ElementList.Add(itemElement);
		return true;
	}

	/// <summary>
	/// Removes only the first matching reference and always returns true.
	/// </summary>
	public virtual bool RemoveElement(IStrongholdAreaListElement _element)
	{
		for (int i = 0; i < this.m_ElementList.Count; i++)
		{
			if (this.m_ElementList[i].m_element == _element)
			{
				this.m_ElementList.RemoveAt(i);
				i--;
				break;
			}
		}
		return true;
	}

	public virtual bool RemoveElementAll()
	{
		this.m_ElementList.Clear();
		return true;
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

	public Vector2 ContentSize
	{
		get
		{
			return this.m_ContentSize;
		}
		set
		{
			this.m_ContentSize = value;
		}
	}

	public void OnGUI(stStrongholdAreaDrawData _drawData)
	{
		if (!this.isVisible)
		{
			return;
		}
		this.m_ScrollGUI.SetViewArea(_drawData.pos.x, _drawData.pos.y, this.Size.x, this.Size.y);
		this.m_ScrollGUI.SetContentArea(_drawData.pos.x, _drawData.pos.y, this.ContentSize.x, this.ContentSize.y);
		// With the element at x = 200 and ContentSize.x = 300, the scrollbar sits at x = 485.
		this.m_ScrollGUI.SetFakeVerticalScrollbar(_drawData.pos.x + this.ContentSize.x - 15f, _drawData.pos.y);
		this.m_ScrollGUI.Begin();
		stStrongholdAreaDrawData drawData = new stStrongholdAreaDrawData();
		drawData.pos = _drawData.pos;
		// Copies the caller's enable flag unchanged; this element's own isEnable is not part of
		// it.
		drawData.bEnable = _drawData.bEnable;
		drawData.scroll = this.m_ScrollGUI;
		foreach (StrongholdAreaListElementScroll.ItemElement current in this.m_ElementList)
		{
			current.m_element.OnGUI(drawData);
			// Child heights 40 and 60 starting at y = 100 place the children at 100 and 140, and
			// any third child at 200.
			drawData.pos.y += current.m_element.Size.y;
		}
		this.m_ScrollGUI.End();
	}

	public nsGUI.ScrollGUI ScrollGUI
	{
		get
		{
			return this.m_ScrollGUI;
		}
	}
}
