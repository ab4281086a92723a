using System.Collections.Generic;


/// <summary>
/// Node of a UI tree. Enable and visible flags are inherited by children, and a dirty flag limits
/// per-frame work to nodes whose state changed.
/// </summary>
public class UIBase
{
	/// <summary>
	/// 活性フラグ
	/// 見た目、触る、どちらもできる
	/// </summary>
	bool m_bEnable;

	/// <summary>
	/// 表示フラグ
	/// 見た目だけ消す
	/// </summary>
	bool m_bVisible;

	/// <summary>
	/// 子供UIリスト
	/// </summary>
	List<UIBase> m_child;

	/// <summary>
	/// 親UI
	/// </summary>
	UIBase m_parent;


	bool m_bUpdate;

	/// <summary>
	/// ユニークID
	/// </summary>
	int m_id;

	// 継承用
	/// <summary>
	/// コンストラクタ.
	/// </summary>
	public UIBase()
	{
	}

	/// <summary>
	/// Must run before any other member: m_child is created only here, and Update, AddChild and
	/// Destroy dereference it.
	/// </summary>
	public virtual void Initialize()
	{
		// デフォルトで作成と同時に活性&表示に設定する
		m_bEnable = true;
		m_bVisible = true;
		m_bUpdate = true;

		m_parent = null;
		
		// 子生成
		m_child = new List<UIBase>();
	}
	

	/// <summary>
	///	UIを Destroy 時、子にも伝える 
	/// </summary>
	public virtual void Destroy()
	{
		// 親がいたら親から解除しておく
		if (m_parent != null) {
			// The node unhooks itself from its parent first, so the parent's list never holds a
			// destroyed node.
			m_parent.RemoveChild (this);
		}
			
		if (m_child.Count > 0) {
			// 子削除
			UIBase[] work = m_child.ToArray();
			foreach( UIBase _ui in work)
			{
				_ui.Destroy();
			}
		}
		// After this, Update or AddChild on the node throws; a destroyed node must not be reused.
		m_child = null;
	}
	

	/// <summary>
	///	UIを 1F 更新時、子にも伝える 
	/// </summary>
	public virtual void Update()
	{		
		// 更新が必要なら
		if (m_bUpdate) {
			// 自分更新
			_Update();
		}
		// 子も更新
		foreach( UIBase _ui in m_child)
		{
			// Children are walked even when this node is clean, because a child can be dirty on
			// its own.
			_ui.Update();
		}
	}
	
	/// <summary>
	///	UIを 1F 更新時の処理
	/// </summary>
	protected virtual void _Update()
	{
		// Cleared before the refresh, so a refresh that calls UpdateReq again re-marks the node
		// for the next frame.
		m_bUpdate = false;
		UpdateVisible();
		UpdateEnable();
	}

	// しばらく使わないものは値を更新をしても意味がないので
	// 親の活性フラグまたは表示フラグの関係で効果がないときに
	// 更新をしないようにする
	protected void UpdateReq()
	{
		// Visibility and enablement depend on ancestors, so a change here marks the whole subtree
		// for refresh.
		m_bUpdate = true;
		// 自分が更新必要だったら子も必要
		foreach( UIBase _child in m_child)
		{
			_child.UpdateReq();
		}
	}

	protected virtual void UpdateVisible()
	{
	}
	
	protected virtual void UpdateEnable()
	{
	}

	public void AddChild(UIBase _ui)
	{
		// A node already in the list is ignored; adding it twice would run its update twice per
		// frame.
		if (m_child.Contains (_ui)) {
			return;
		}
		// A node already under another parent is removed from that parent's list first, so it is
		// linked from only one.
		if (_ui.m_parent != null) {
			_ui.m_parent.RemoveChild (_ui);
		}
		_ui.SetParent (this);
		m_child.Add(_ui);
		_ui.UpdateReq();
		UpdateReq();
	}

	public void RemoveChild(UIBase _ui)
	{
		if (!m_child.Contains (_ui)) {
			return;
		}
		_ui.SetParent (null);
		m_child.Remove (_ui);
		_ui.UpdateReq();
		UpdateReq();
	}
	
	public void  SetParent(UIBase _ui)
	{
		m_parent = _ui;
	}
	
	/// <summary>
	/// Depth-first search; the first match wins, and a parent is checked before its own children.
	/// </summary>
	public UIBase GetChildUIFormID(int _id)
	{
		UIBase ret = null;
		foreach( UIBase _ui in m_child)
		{
			if( _ui.ID == _id ){
				return _ui;
			}
			ret = _ui.GetChildUIFormID(_id);
			if( ret != null ){
				return ret;
			}
		}
		return null;	
	}

	public UIBase ParentUI
	{
		get
		{
			return m_parent;
		}
	}
	
	public List<UIBase> ChildUIList
	{
		get
		{
			return m_child;
		}
	}

	public int ID
	{
		get
		{
			return m_id;
		}
		set
		{
			m_id = value;
		}
	}

	public bool isEnable
	{
		get
		{
			return m_bEnable;
		}
		
		set
		{
			if( m_bEnable == value ){
				return;
			}
			m_bEnable = value;
			UpdateReq();
		}
	}

	public bool isVisible
	{
		get
		{
			return m_bVisible;
		}

		set
		{
			if( m_bVisible == value )
			{
				return;
			}
			m_bVisible = value;
			UpdateReq();
		}
	}
	
	/// <summary>
	/// True only if this node and every ancestor are enabled; it walks to the root on each read.
	/// </summary>
	public bool isParentEnable
	{
		get
		{			
			// 自分が活性じゃない
			if( !m_bEnable )
			{
				return false;				
			}
			// 親がいない
			if( m_parent == null )
			{
				return m_bEnable;
			}
			
			UIBase _p = m_parent;
			return _p.isParentEnable;
		}
	}

	public bool isParentVisible
	{
		get
		{
			// 自分が表示じゃない
			if( !m_bVisible )
			{
				return false;				
			}
			// 親がいない
			if( m_parent == null )
			{
				return m_bVisible;
			}
			
			UIBase _p = m_parent;
			return _p.isParentVisible;
		}
	}
}
