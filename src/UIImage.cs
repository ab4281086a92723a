/*
 * UI node that owns one FlashUI entry: Initialize registers the resource with FlashUI and keeps
 * the returned handle, and every other method forwards to FlashUI with that handle. It ties the
 * UIBase tree to drawing. UpdateVisible turns the combined visibility of this node and its
 * ancestors into FlashUI's draw flag. The AddChild overloads place a child's flash or message into
 * a slot of this one, then link the child in the tree.
 */
using UnityEngine;

public class UIImage : UIBase
{
	protected FlashUI m_flashUI;
	protected int m_res_id;
	protected int m_flash_id;
	protected string[] m_res_list;
	protected int m_pack_id;
	
	public UIImage()
	{
	}

	public virtual void Initialize(FlashUI _flashUI,int _res_id,string[] _resList,int _pack_id)
	{
		base.Initialize();
		m_flashUI = _flashUI;
		m_res_id = _res_id;
		m_res_list = _resList ;
		m_pack_id = _pack_id;
		// Must run before any other call, since every forwarding method uses the m_flashUI and
		// m_flash_id set here.
		m_flash_id =m_flashUI.SetData(_res_id,_resList,_pack_id,true);
	}

	public override void Destroy()
	{
		// The FlashUI entry is cleared first; then UIBase detaches this node from its parent and
		// destroys its children.
		m_flashUI.ClearData(m_flash_id);
		base.Destroy();
	}

	public void AddChild(UIImage _ui,int _dot_id)
	{
		// Places the child's flash at slot _dot_id of this flash, then links the child in the
		// UIBase tree, which marks both nodes for update.
		m_flashUI.ReplaceImageAnime (m_flash_id, _dot_id, _ui.FlashID);
		AddChild(_ui);
	}

	public void AddChild(UIMessage _ui,int _dot_id)
	{
		m_flashUI.ReplaceMessage (m_flash_id, _dot_id, _ui.MessageIns);
		AddChild(_ui);
	}
	
	public int FlashID
	{
		get
		{
			return m_flash_id;
		}
	}
	
	public override void Update()
	{
		base.Update();
	}
	
	protected override void UpdateVisible()
	{
		// FlashUIの描画フラグに反映させる
		if(isParentVisible)
		{
			m_flashUI.SetDrawFlag(m_flash_id,true);
		}
		else
		{
			m_flashUI.SetDrawFlag(m_flash_id,false);
		}
		base.UpdateVisible();
	}
	
	protected override void UpdateEnable()
	{
		base.UpdateEnable();
	}

	//flash差し替えファンクション
	public void ReplaceImageTex(int hSrcId,int hDstId)
	{
		m_flashUI.ReplaceImageTex(m_flash_id,hSrcId,hDstId);
	}

	//flash差し替えファンクション(他パックのイメージ)
	public void ReplaceImageOtherTex(int hSrcId,int hDstId,int hOtherPackNo)
	{
		m_flashUI.ReplaceImageOtherTex(m_flash_id,hSrcId,hDstId,hOtherPackNo);
	}

	//flash差し替えファンクション(他パックのイメージ 2nd)
	public void ReplaceImageOtherTex2(int hSrcId,int hDstId,int hOtherPackNo)
	{
		m_flashUI.ReplaceImageOtherTex2(m_flash_id,hSrcId,hDstId,hOtherPackNo);
	}

	public void ReplaceImageHide(int hSrcId, bool hHide)
	{
		m_flashUI.ReplaceImageHide( m_flash_id, hSrcId, hHide);
	}

	public void ReplaceImageHide(int hSrcId)
	{
		m_flashUI.ReplaceImageHide( m_flash_id, hSrcId);
	}

	//アニメーション再生ファンクション
	public void PlayAnimeOnce()
	{
		m_flashUI.PlayAnimeOnce(m_flash_id);
	}

	public void PlayAnimeLoop()
	{
		m_flashUI.PlayAnimeLoop(m_flash_id);
	}

	//フレーム指定
	//指定したフレームの間だけ再生
	public void PlayAnimeFrameOnce(ushort hStartFrame,ushort hEndFrame)
	{
		m_flashUI.PlayAnimeFrameOnce(m_flash_id,hStartFrame,hEndFrame);
	}
		
	//指定したフレームを描画
	public void PlayAnimeFrameOnce(ushort hFrame)
	{
		// Passing the same frame as start and end draws that single frame.
		m_flashUI.PlayAnimeFrameOnce(m_flash_id,hFrame,hFrame);
	}
		
	//ラベル指定
	//指定したラベルの間だけ再生
	public void PlayAnimeOnce(short hStartLabel,short hEndLabel)
	{
		m_flashUI.PlayAnimeOnce(m_flash_id,hStartLabel,hEndLabel);
	}

	//指定したラベルを描画
	public void PlayAnimeOnce(short hLabel)
	{
		m_flashUI.PlayAnimeOnce(m_flash_id,hLabel);
	}

	//指定したラベルの間だけ再生(時間差)
	public void PlayAnimeOnce2(short hStartLabel,short hEndLabel)
	{
		m_flashUI.PlayAnimeOnce2(m_flash_id,hStartLabel,hEndLabel);
	}
	//指定したラベルを描画(時間差)
	public void PlayAnimeOnce2(short hLabel)
	{
		m_flashUI.PlayAnimeOnce2(m_flash_id,hLabel);
	}

	public void PlayAnimeFrameLoop(ushort hStartFrame,ushort hEndFrame)
	{
		m_flashUI.PlayAnimeFrameLoop(m_flash_id,hStartFrame,hEndFrame);
	}

	public void PlayAnimeLoop(short hStartLabel,short hEndLabel)
	{
		m_flashUI.PlayAnimeLoop(m_flash_id,hStartLabel,hEndLabel);
	}

	//指定したラベルの間だけ再生(時間差)
	public void PlayAnimeLoop2(short hStartLabel,short hEndLabel)
	{
		m_flashUI.PlayAnimeLoop2(m_flash_id,hStartLabel,hEndLabel);
	}

	public void PlayAnimeNextOnce(short hStartLabel,short hEndLabel)
	{
		m_flashUI.PlayAnimeNextOnce(m_flash_id,hStartLabel,hEndLabel);
	}
	
	// 次のアニメーションを再生する予約を入れる
	public void PlayAnimeNextOnce(short hLabel)
	{
		m_flashUI.PlayAnimeNextOnce(m_flash_id,hLabel);
	}

	public void PlayAnimeNextLoop(short hStartLabel,short hEndLabel)
	{
		m_flashUI.PlayAnimeNextLoop(m_flash_id,hStartLabel,hEndLabel);
	}
	//2点間だけポーズ再生を行うともにパーセント指定を行う
	public void PlayPerFrameFromLabel(short hSLabel,short hELabel,float hPer)
	{	
		m_flashUI.PlayPerFrameFromLabel(m_flash_id, hSLabel,hELabel,hPer);
	}
	
	//アニメーションストップ
	public void StopAnime()
	{
		m_flashUI.StopAnime(m_flash_id);
	}
}
