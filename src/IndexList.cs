/*
 * Keeps IndexListObject nodes, each tagged TYPE_ANIME or TYPE_SCORE with an Index, in a doubly
 * linked list tracked by Start, End and Count. Add appends at End, Remove() takes the node at
 * Start, and Remove(obj) unlinks a given node.
 */
using UnityEngine;

public class IndexListObject
{
	public const int TYPE_ANIME = 0;
	public const int TYPE_SCORE = 1;

	public int Type;
	public int Index;
	public IndexListObject Prev;
	public IndexListObject Next;

	public IndexListObject()
	{
		Type = TYPE_ANIME;
		Index = 0;
		Prev = null;
		Next = null;
	}
}

public class IndexList
{
	public IndexListObject Start;
	public IndexListObject End;
	public int Count;

	public IndexList()
	{
		Start = null;
		End = null;
		Count = 0;
	}
	/// <summary>
	/// obj is linked after End without clearing obj.Next, so it must come in unlinked.
	/// </summary>
	public void Add(IndexListObject obj)
	{
		if (Start == null) {
			Start = obj;
			End = obj;
		} else {
			End.Next = obj;
			obj.Prev = End;
			End = obj;
		}
		Count++;
	}
	/// <summary>
	/// On an empty list this returns null and leaves Count unchanged.
	/// </summary>
	public IndexListObject Remove()
	{
		IndexListObject ret = null;
		if (Start != null) {
			ret = Start;
			Start = Start.Next;
			if (Start != null) {
				Start.Prev = null;
			} else {
				End = null;
			}
			ret.Next = null;
			ret.Prev = null;
			Count--;
		}
		return ret;
	}
	/// <summary>
	/// obj must be a node of this list, because Start, End and Count are updated without checking
	/// membership.
	/// </summary>
	public IndexListObject Remove(IndexListObject obj)
	{
		if (obj.Prev != null) {
			obj.Prev.Next = obj.Next;
		} else {
			Start = obj.Next;
		}
		if (obj.Next != null) {
			obj.Next.Prev = obj.Prev;
		} else {
			End = obj.Prev;
		}
		obj.Prev = null;
		obj.Next = null;
		Count--;
		return obj;
	}
}
