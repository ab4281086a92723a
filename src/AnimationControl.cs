using UnityEngine;

/// <summary>
/// Animation制御クラス.
/// <remarks>
/// Animation型のコンポーネントはインスペクタからクリックできないため外部から制御できるようにする.
/// </remarks>
/// </summary>
public class AnimationControl : MonoBehaviour
{
	/// <summary>
	/// Clips are driven by name through this component, so every entry of animClipList must be
	/// registered on it, which Awake does.
	/// </summary>
	public Animation animComponent;							///	アニメーションコンポーネント.
	/// <summary>
	/// List position is the index every method takes; reordering the inspector array changes which
	/// clip each index plays.
	/// </summary>
	public AnimationClip[] animClipList;					///	アニメーションクリップリスト.

	/// <summary>
	/// Holds the last index passed to a Play, PlayMiddle, PlayCrossFade or PlayBlend call; it does
	/// not follow clips that finish or are stopped.
	/// </summary>
	private int index;										///	再生中のアニメID.

	/// <summary>
	/// 現在のアニメIDを取得.
	/// </summary>
	public int Index
	{
		get { return index; }
	}

	/// <summary>
	/// アニメーションクリップのリストを取得.
	/// </summary>
	public AnimationClip[] AnimClipList
	{
		get { return animClipList; }
	}

	/// <summary>
	/// 初期化処理.
	/// <remarks>
	/// animClipListのAnimationClipを全部animComponentに加える.
	/// </remarks>
	/// </summary>
	public void Awake()
	{
		// Registration is keyed by clip name, so two clips with the same name map to one state and
		// the later index reaches the same animation.
		for(int i = 0; i < animClipList.Length; i++)
		{
			animComponent.AddClip(animClipList[i], animClipList[i].name);
		}
		// Starts at 0 even when the list is empty, so Index alone does not show that a clip
		// exists.
		index = 0;
	}

	/// <summary>
	/// アニメーションを止める.
	/// </summary>
	public void Stop()
	{
		// Only this overload checks for a missing component; the index overloads use animComponent
		// unchecked.
		if (animComponent != null)
		{
			animComponent.Stop();
		}
	}

	/// <summary>
	/// アニメーションを止める.
	/// </summary>
	/// <param name="index">アニメID.</param>
	public void Stop(int index)
	{
		// The check rejects only indexes past the end; a negative index still reaches the array
		// and throws.
		if(animClipList.Length <= index)
		{
			Debug.LogError("アニメーションインデックスが範囲外.");
			return;
		}

		animComponent.Stop(animClipList[index].name);
	}

	/// <summary>
	/// アニメーションを一時停止する.
	/// </summary>
	/// <param name="index">アニメID.</param>
	/// <param name="flag">true:停止, false:再生.</param>
	public void Pause(int index, bool flag)
	{
		if(animClipList.Length <= index)
		{
			Debug.LogError("アニメーションインデックスが範囲外.");
			return;
		}

		// Speed 0 freezes the state at its current time; 1 resumes at normal rate, so any speed
		// set earlier through SetSpeed is lost.
		animComponent[animClipList[index].name].speed = flag ? 0 : 1;
	}

	/// <summary>
	/// アニメーションを一時停止する(全アニメーション用).
	/// </summary>
	/// <param name="flag">true:停止, false:再生.</param>
	public void Pause(bool flag)
	{
		// Applies to every registered clip whether or not it is playing; an empty list changes
		// nothing.
		for(int i = 0; i < animClipList.Length; ++i)
		{
			animComponent[animClipList[i].name].speed = flag ? 0 : 1;
		}
	}

	/// <summary>
	/// アニメーションが再生中か判定する.
	/// </summary>
	/// <returns><c>true</c>, if play was ised, <c>false</c> otherwise.</returns>
	/// <param name="index">アニメID.</param>
	public bool IsPlay(int index)
	{
		// An out-of-range index logs an error and reports false, the same answer as a clip that is
		// not playing.
		if(animClipList.Length <= index)
		{
			Debug.LogError("アニメーションインデックスが範囲外.");
			return false;
		}

		return animComponent.IsPlaying(animClipList[index].name);
	}

	/// <summary>
	/// アニメーションを再生する.
	/// <remarks>
	/// PlayModeはStopAllになる.
	/// </remarks>
	/// </summary>
	/// <param name="index">アニメID.</param>
	public void Play(int index)
	{
		if(animClipList.Length <= index)
		{
			Debug.LogError("アニメーションインデックスが範囲外.");
			return;
		}

		// Rewinding first makes Play start from the beginning; PlayMiddle leaves this out so a
		// clip in progress continues where it is.
		animComponent.Rewind();
		animComponent.Play(animClipList[index].name);
		// Recorded only after the range check passes, so a rejected call keeps the previous index.
		this.index = index;
	}

	/// <summary>
	/// アニメーションを再生する.
	/// </summary>
	/// <param name="index">アニメID.</param>
	/// <param name="mode">再生モード.</param>
	public void Play(int index, AnimationPlayMode mode)
	{
		if(animClipList.Length <= index)
		{
			Debug.LogError("アニメーションインデックスが範囲外.");
			return;
		}

		animComponent.Rewind();
		animComponent.Play(animClipList[index].name, mode);
		this.index = index;
	}

	/// <summary>
	/// アニメーションを中途から再生する.
	/// <remarks>
	/// PlayModeはStopAllになる.
	/// </remarks>
	/// </summary>
	/// <param name="index">アニメID.</param>
	public void PlayMiddle(int index)
	{
		if(animClipList.Length <= index)
		{
			Debug.LogError("アニメーションインデックスが範囲外.");
			return;
		}

		// Without a rewind the clip resumes from its current time.
		animComponent.Play(animClipList[index].name);
		this.index = index;
	}

	/// <summary>
	/// アニメーションを中途から再生する.
	/// </summary>
	/// <param name="index">アニメID.</param>
	/// <param name="mode">再生モード</param>
	public void PlayMiddle(int index, AnimationPlayMode mode)
	{
		if(animClipList.Length <= index)
		{
			Debug.LogError("アニメーションインデックスが範囲外.");
			return;
		}

		animComponent.Play(animClipList[index].name, mode);
		this.index = index;
	}

	/// <summary>
	/// アニメーションをクロスフェードして再生する.
	/// </summary>
	/// <param name="index">アニメID.</param>
	/// <param name="fadeTime">フェード秒数.</param>
	public void PlayCrossFade(int index, float fadeTime)
	{
		if(animClipList.Length <= index)
		{
			Debug.LogError("アニメーションインデックスが範囲外.");
			return;
		}

		// Fades the target clip in over fadeTime seconds while other clips on the same layer fade
		// out.
		animComponent.CrossFade(animClipList[index].name, fadeTime);
		this.index = index;
	}

	/// <summary>
	/// アニメーションをクロスフェードして再生する.
	/// </summary>
	/// <param name="index">アニメID.</param>
	/// <param name="fadeTime">フェード秒数.</param>
	/// <param name="mode">再生モード.</param>
	public void PlayCrossFade(int index, float fadeTime, PlayMode mode)
	{
		if(animClipList.Length <= index)
		{
			Debug.LogError("アニメーションインデックスが範囲外.");
			return;
		}

		animComponent.CrossFade(animClipList[index].name, fadeTime, mode);
		this.index = index;
	}

	/// <summary>
	/// アニメーションブレンド再生する.
	/// <remarks>
	/// ブレンドするウェイトはステート情報にある値を使用する.
	/// </remarks>
	/// </summary>
	/// <param name="index">アニメID.</param>
	public void PlayBlend(int index)
	{
		if(animClipList.Length <= index)
		{
			Debug.LogError("アニメーションインデックスが範囲外.");
			return;
		}

		// Uses the weight already held by the clip's state, as the remarks say.
		animComponent.Blend(animClipList[index].name);
		this.index = index;
	}

	/// <summary>
	/// アニメーションブレンド再生する.<br/>
	/// 現在のposeと目的のblendShapeBehaviourをブレンドした時に、最終的なblendShapeBehaviourで<br/>
	/// 何の値になって欲しいかを指定する.
	/// </summary>
	/// <param name="index">アニメID.</param>
	/// <param name="weight">ウエイト.</param>
	public void PlayBlend(int index, float weight)
	{
		if(animClipList.Length <= index)
		{
			Debug.LogError("アニメーションインデックスが範囲外.");
			return;
		}

		animComponent.Blend(animClipList[index].name, weight);
		this.index = index;
	}

	/// <summary>
	/// アニメーションの再生速度を顕示する.
	/// </summary>
	/// <param name="index">アニメID.</param>
	/// <param name="speed">再生速度.</param>
	public void SetSpeed(int index, float speed)
	{
		if(animClipList.Length <= index)
		{
			Debug.LogError("アニメーションインデックスが範囲外.");
			return;
		}

		// Overwritten by either Pause overload, which resets speed to 0 or 1.
		animComponent[animClipList[index].name].speed = speed;
	}

	/// <summary>
	/// キューのモードを設定.
	/// </summary>
	/// <param name="index">Index.</param>
	/// <param name="mode">Mode.</param>
	public void SetQueue(int index, QueueMode mode)
	{
		if(animClipList.Length <= index)
		{
			Debug.LogError("アニメーションインデックスが範囲外.");
			return;
		}

		// Queues the clip to play after the current one according to mode; Index is not updated
		// because nothing starts now.
		animComponent.PlayQueued(animClipList[index].name, mode);
	}

	/// <summary>
	/// クロスフェードキューのモードを設定.
	/// </summary>
	/// <param name="index">Index.</param>
	/// <param name="fadeTime">Fade time.</param>
	/// <param name="mode">Mode.</param>
	public void SetCrossFadeQueue(int index, float fadeTime, QueueMode mode)
	{
		if(animClipList.Length <= index)
		{
			Debug.LogError("アニメーションインデックスが範囲外.");
			return;
		}

		// Like SetQueue but with a fadeTime-second cross-fade into the queued clip; Index is left
		// unchanged.
		animComponent.CrossFadeQueued(animClipList[index].name, fadeTime, mode);
	}

	/// <summary>
	/// クロスフェードキューのモードを設定.
	/// </summary>
	/// <param name="index">Index.</param>
	/// <param name="fadeTime">Fade time.</param>
	/// <param name="mode">Mode.</param>
	/// <param name="playMode">Play mode.</param>
	public void SetCrossFadeQueue(int index, float fadeTime, QueueMode mode, PlayMode playMode)
	{
		if(animClipList.Length <= index)
		{
			Debug.LogError("アニメーションインデックスが範囲外.");
			return;
		}

		animComponent.CrossFadeQueued(animClipList[index].name, fadeTime, mode, playMode);
	}

	/// <summary>
	/// レイヤー番号をセットする.
	/// </summary>
	/// <param name="index">アニメID.</param>
	/// <param name="prio">属性.</param>
	public void SetPriority(int index, int prio)
	{
		if(animClipList.Length <= index)
		{
			Debug.LogError("アニメーションインデックスが範囲外.");
			return;
		}

		// Despite the name, this sets the animation layer of the clip's state.
		animComponent[animClipList[index].name].layer = prio;
	}

	/// <summary>
	/// ブレンド方式を設定する.
	/// </summary>
	/// <param name="index">アニメID.</param>
	/// <param name="mode">ブレンドモード.</param>
	public void SetBlendMode(int index, AnimationBlendMode mode)
	{
		if(animClipList.Length <= index)
		{
			Debug.LogError("アニメーションインデックスが範囲外.");
			return;
		}

		animComponent[animClipList[index].name].blendMode = mode;
	}
}
