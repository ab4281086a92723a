/*
 * Button built on UIImage: each frame it asks FlashUI for the hit state of UV regions of its
 * flash, and reacts only when a region's state changes. Entering none plays the normal label
 * range, entering range plays the hover range, and entering touch calls the entry's press callback
 * with its unique id. Entries are checked in the order they were added. The first entry to change
 * into touch or range ends the scan for that frame.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIButton : UIImage
{
	private class HitData
	{
		public short			m_nml_anm_start_id;
		public short			m_nml_anm_end_id;
		public short			m_hov_anm_start_id;
		public short			m_hov_anm_end_id;
		public int				m_hit_uv_id;
		public int				m_unique_id;
		public UIButtonPressFunc	m_PressFunc;
		public enHitState		m_hit_state;
	}

	private List<HitData> m_hitList;

	public UIButton()
	{
	}

	public override void Initialize(FlashUI _flashUI, int _res_id, string[] _resList, int _pack_id)
	{
		base.Initialize( _flashUI, _res_id, _resList, _pack_id);
		m_hitList = new List<HitData>();
	}

	/// <summary>
	/// Adds the hit data.
	/// </summary>
	/// <param name="_nml_anm_start_id">Nml_anm_start_id.通常状態アニメーション開始ラベルID</param>
	/// <param name="_nml_anm_end_id">Nml_anm_end_id. 通常状態アニメーションループ終了ラベルID</param>
	/// <param name="_hov_anm_start_id">Hov_anm_start_id.ホバー状態アニメーション開始ラベルID</param>
	/// <param name="_hov_anm_end_id">Hov_anm_end_id. ホバー状態アニメーションループ終了ラベルID</param>
	/// <param name="_hit_uv_id">Hit_uv_id. 当たり判定に使う UVレイヤの名前ID</param>
	/// <param name="_func">Func.Press 関数 PressFunc(int _id)</param>
	public void AddHitData(short _nml_anm_start_id, short _nml_anm_end_id,short _hov_anm_start_id, short _hov_anm_end_id,int _hit_uv_id, UIButtonPressFunc _func)
	{
		// Without a unique id, the callback receives -1.
		AddHitData (_nml_anm_start_id, _nml_anm_end_id, _hov_anm_start_id, _hov_anm_end_id, _hit_uv_id, -1, _func);
	}
	
	/// <summary>
	/// Adds the hit data.
	/// </summary>
	/// <param name="_nml_anm_start_id">通常状態アニメーション開始ラベルID</param>
	/// <param name="_nml_anm_end_id">通常状態アニメーションループ終了ラベルID</param>
	/// <param name="_hov_anm_start_id">ホバー状態アニメーション開始ラベルID</param>
	/// <param name="_hov_anm_end_id">ホバー状態アニメーションループ終了ラベルID</param>
	/// <param name="_hit_uv_id">当たり判定に使う UVレイヤの名前ID</param>
	/// <param name="_unique_id">Func に渡される _id に使われる固有ID</param>
	/// <param name="_func">Func.Press 関数 PressFunc(int _id)</param>
	public void AddHitData(short _nml_anm_start_id, short _nml_anm_end_id,short _hov_anm_start_id, short _hov_anm_end_id,int _hit_uv_id, int _unique_id, UIButtonPressFunc _func)
	{
		HitData _hit = new HitData();
		_hit.m_nml_anm_start_id = _nml_anm_start_id; 
		_hit.m_nml_anm_end_id = _nml_anm_end_id; 
		_hit.m_hov_anm_start_id = _hov_anm_start_id;
		_hit.m_hov_anm_end_id = _hov_anm_end_id;
		_hit.m_hit_uv_id = _hit_uv_id;
		_hit.m_unique_id = _unique_id;
		_hit.m_PressFunc = _func;
		m_hitList.Add(_hit);
	}

	public override void Update()
	{
		bool isTaped = false;
		// If this button or any ancestor is disabled, every entry is forced to eHIT_NONE, so
		// disabling a hovered button plays its normal animation.
		bool isEnable = isParentEnable;
		
		foreach( HitData _hit in m_hitList)
		{
			bool isBreak = false;
			enHitState _state = enHitState.eHIT_NONE;
			if(isEnable)
			{
				_state = m_flashUI.CheckClickHitPos( m_flash_id, _hit.m_hit_uv_id);
			}
			// 状態が同じだったら判定しない
			if( _state != _hit.m_hit_state )
			{
				_hit.m_hit_state = _state;
				switch( _hit.m_hit_state )
				{
				case enHitState.eHIT_NONE:
					// 通常状態のアニメーションをループ
					PlayAnimeOnce(_hit.m_nml_anm_start_id,_hit.m_nml_anm_end_id);
					break;
				case enHitState.eHIT_TOUCH:
					// 決定関数呼び出し
					if(_hit.m_PressFunc != null)
					{
						_hit.m_PressFunc(_hit.m_unique_id);
					}
					isTaped = true;
					break;
				case enHitState.eHIT_RANGE:
					// ホバー状態のアニメーションをループ
					PlayAnimeOnce(_hit.m_hov_anm_start_id,_hit.m_hov_anm_end_id);
					isTaped = true;
					break;
				}
			}

			// もし、タッチされたら、他の判定は見ず終わり
			if( isTaped == true)
			{
				isBreak = true;
			}
			if( isBreak == true)
			{
				break;
			}
		}
		// 自分の子供更新
		base.Update();
	}
}
