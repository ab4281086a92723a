/*
 * Holds two fixed tables of 32 callback slots, one for closing and one for opening, each slot
 * tagged with an integer sequence value. Update takes the current and next sequence values and
 * walks both tables slot by slot, running close callbacks that match the current value and open
 * callbacks that match the next.
 */
using UnityEngine;

public class SeqChangeUI
{	
	private const int FUNC_MAX = 32;
	public delegate void DelegateFunc();
	public struct stFuncInfo
	{
		public	DelegateFunc m_Func;
		public	int	m_Index;
		
		public void	Initialize()
		{
			m_Func		= null;
			m_Index		= -1;
			
			return;
		}
	}
	private	stFuncInfo[]	m_OpenUI		= null;
	private	stFuncInfo[]	m_CloseUI		= null;
	public SeqChangeUI()
	{
		m_OpenUI		= new	stFuncInfo[FUNC_MAX];
		m_CloseUI		= new	stFuncInfo[FUNC_MAX];
		for(int i=0; i<FUNC_MAX; i++)
		{
			m_OpenUI[i]		= new stFuncInfo();
			m_CloseUI[i]	= new stFuncInfo();
			m_OpenUI[i].Initialize();
			m_CloseUI[i].Initialize();
		}
		
		return;
	}
	public void	Release()
	{
		for(int i=0; i<FUNC_MAX; i++)
		{
			if(null != m_OpenUI[i].m_Func)
			{
				m_OpenUI[i].m_Func	= null;
			}
			if(null != m_CloseUI[i].m_Func)
			{
				m_CloseUI[i].m_Func	= null;
			}
		}
		
		return;
	}
	/// <summary>
	/// Fills the first empty slot; once all 32 are taken the call is silently dropped. A null hFunc
	/// leaves the slot still reading as empty.
	/// </summary>
	public void	RegistOpenUI(DelegateFunc hFunc, int hIndex)
	{
		for(int i=0; i<FUNC_MAX; i++)
		{
			if(null == m_OpenUI[i].m_Func)
			{
				m_OpenUI[i].m_Func	= hFunc;
				m_OpenUI[i].m_Index	= hIndex;
				
				break;
			}
		}
		
		return;
	}
	public void	RegistCloseUI(DelegateFunc hFunc, int hIndex)
	{
		for(int i=0; i<FUNC_MAX; i++)
		{
			if(null == m_CloseUI[i].m_Func)
			{
				m_CloseUI[i].m_Func	= hFunc;
				m_CloseUI[i].m_Index= hIndex;
				
				break;
			}
		}
		
		return;
	}

	/// <summary>
	/// Clears only the first match, so a callback registered twice under one value needs two calls.
	/// </summary>
	public void	UnregistOpenUI(int hIndex)
	{
		for(int i=0; i<FUNC_MAX; i++)
		{
			if(m_OpenUI[i].m_Index == hIndex	&&
			   null != m_OpenUI[i].m_Func)
			{
				m_OpenUI[i].Initialize();
				
				break;
			}
		}
		
		return;
	}
	public void	UnregistCloseUI(int hIndex)
	{
		for(int i=0; i<FUNC_MAX; i++)
		{
			if(m_CloseUI[i].m_Index == hIndex	&&
			   null != m_CloseUI[i].m_Func)
			{
				m_CloseUI[i].Initialize();
				
				break;
			}
		}
		
		return;
	}

	public void	Update(int hCurrentSeq, int hNextSeq)
	{
		for(int i=0; i<FUNC_MAX; i++)
		{
			// Within one slot the close callback runs before the open one, so Update(1, 2) closes
			// sequence 1 at slot 0 and then opens 2 before slot 1 is checked.
			if(m_CloseUI[i].m_Index == hCurrentSeq	&&
			   null != m_CloseUI[i].m_Func)
			{
				m_CloseUI[i].m_Func();
			}
			if(m_OpenUI[i] .m_Index == hNextSeq		&&
			   null != m_OpenUI[i].m_Func)
			{
				m_OpenUI[i].m_Func();
			}
		}
		
		return;
	}
};

//EOF
