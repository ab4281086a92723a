/*
 * Groups child list elements at fixed offsets from its own position, and forwards Update and OnGUI
 * to each child in insertion order. Each child is drawn at its offset plus the parent position.
 * Its enable flag is the parent's flag ANDed with this layout's isEnable, so disabling the layout
 * disables every child. The scroll view passed in is handed on unchanged.
 */
using System.Collections.Generic;
using UnityEngine;

public class StrongholdAreaListElementLayout : IStrongholdAreaListElement
{
	/// <summary>
	/// Pairs a child with its offset from the layout's drawing position.
	/// </summary>
	private class ItemElement
	{
		public Vector2 m_position;
		public IStrongholdAreaListElement m_element;
	}

	private bool m_bVisible;
	private bool m_bEnable;
	private Vector2 m_size;
	private List<StrongholdAreaListElementLayout.ItemElement> m_ElementList;

	public StrongholdAreaListElementLayout() : base()
	{
		this.m_bVisible = true;
		this.m_bEnable = true;
		this.m_size = Vector2.zero;
		this.m_ElementList = new List<StrongholdAreaListElementLayout.ItemElement>();
	}

	/// <summary>
	/// Clears all children; it does not release or reset them.
	/// </summary>
	public void Initialize()
	{
		this.m_bVisible = true;
		this.m_bEnable = true;
		this.m_size = Vector2.zero;
		this.m_ElementList.Clear();
	}

	public void Update()
	{
		foreach (StrongholdAreaListElementLayout.ItemElement current in this.m_ElementList)
		{
			current.m_element.Update();
		}
	}

	/// <summary>
	/// Accepts duplicates and null without checking, and always returns true.
	/// </summary>
	public virtual bool AddElement(IStrongholdAreaListElement _element, Vector2 _pos)
	{
		StrongholdAreaListElementLayout.ItemElement itemElement = new StrongholdAreaListElementLayout.ItemElement();
		itemElement.m_element = _element;
		itemElement.m_position = _pos;
		this.m_ElementList.Add(itemElement);
		return true;
	}

	/// <summary>
	/// Removes only the first entry holding this exact reference, and returns true even when none
	/// is found.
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

	public void OnGUI(stStrongholdAreaDrawData _drawData)
	{
		if (!this.isVisible)
		{
			return;
		}
		foreach (StrongholdAreaListElementLayout.ItemElement current in this.m_ElementList)
		{
			stStrongholdAreaDrawData drawData = new stStrongholdAreaDrawData();
			// A layout at (100, 50) with a child added at (10, 5) draws that child at (110, 55).
			drawData.pos = current.m_position + _drawData.pos;
			drawData.bEnable = (_drawData.bEnable && this.isEnable);
			drawData.scroll = _drawData.scroll;
			current.m_element.OnGUI(drawData);
		}
	}
}
