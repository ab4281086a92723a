/// <summary>
///
/// １タッチの情報を取得するだけのインプットです。
/// タップ、トリガ、ドラッグ等の情報が取得できます。
/// シーンに１個格納しています。
///
/// </summary>
using UnityEngine;

public class TouchInput : MonoBehaviour
{
        //ドラッグ距離（スピードで判定するのでトリガで使用）
        private const float m_DragRange = 300f;

        //１タッチ情報
        private int m_touch;
        /// <summary>
        /// m_touch, m_drag, m_trig and m_tap hold a touch type from InputStub, with 0 for none:
        /// Input.touchCount on a device (1, 2 or more), or 1 for the left and 2 for the right mouse
        /// button.
        /// </summary>
        private int m_drag;    //同一タッチ間で距離おきに変化
        private int m_trig;
        private int m_tap;

        //位置情報
        private Vector2 m_position;

        //ドラッグ座標=スクリーン座標
        private Vector2 m_dragSt;
        private Vector2 m_dragEd;

        //ピンチ操作情報
        private float m_length;
        private float m_lengthBase;
        private float m_pinchRatio;
        private bool m_bPinch;
        private bool m_bMouseWheel;

        //何フレーム続けてタッチしているか
        private int m_cnt;

        //---------------------------------------
        // アプリの起動でコール
        //---------------------------------------
        private void Awake()
        {
            m_touch = 0;
            m_drag = 0;
            m_trig = 0;
            m_tap = 0;
            m_cnt = 0;
            m_lengthBase = 0;
            m_pinchRatio = 1;
            m_bMouseWheel = false;
        }

        //---------------------------------------
        // アプリの初回起動時にコール
        //---------------------------------------
        private void Start()
        {
        }

        //---------------------------------------
        // アプリがフォーカスから外された時にコール
        //---------------------------------------
        public void OnApplicationFocus(bool bFocus)
        {
            //Editにおいてポーズ時に点滅を防ぐ
            if (bFocus == false) {
                // Marking a pending MouseDown as used turns its type into EventType.Used, so GUI
                // code seeing the same event later ignores it.
                if (UnityEngine.Event.current != null) {
                    if (UnityEngine.Event.current.type == EventType.MouseDown) {
                        UnityEngine.Event.current.Use();        //ここ必要
                    }
                }
            }
        }

        //---------------------------------------
        // スマフォ／PCによる入力吸収
        //---------------------------------------
        private int InputStub()
        {
            // Cleared at the start of each call; only the PC branch below can set it again.
            m_bMouseWheel = false;

            int type = Input.touchCount;

            //実機
            if (type > 0) {
                // With two or more touches only the first two count: the position is their
                // midpoint and m_length their distance, which Update compares with m_lengthBase.
                if (type > 1) {
                    //ピンチ操作
                    m_position = (Input.GetTouch(0).position + Input.GetTouch(1).position) / 2;
                    m_length = (Input.GetTouch(0).position - Input.GetTouch(1).position).magnitude;
                } else {
                    //シングル操作
                    m_position = Input.GetTouch(0).position;
                    m_length = 0;
                }
            }
            //PC
            else {
                // The left button is checked first, so holding both reports type 1.
                if (Input.GetMouseButton(0)) {
                    m_position = Input.mousePosition;
                    m_length = 0;
                    type = 1;
                } else if (Input.GetMouseButton(1)) {
                    m_position = Input.mousePosition;
                    m_length = 0;
                    type = 2;
                }

                //マウスホイール操作はここで吸収
                if (!(Input.GetMouseButton(0) || Input.GetMouseButton(1))) {
                    // With no button held the ratio restarts at 1 each frame; with a button held
                    // wheel steps add up. For example, a wheel axis of 0.1 with no button gives
                    // 1.1.
                    m_pinchRatio = 1;
                }
                float wheelLevel = Input.GetAxis("Mouse ScrollWheel");
                m_pinchRatio += wheelLevel;
                if (m_pinchRatio != 1) {
                    m_bMouseWheel = true;
                }
            }
            return type;
        }

        private void Update()
        {
            int type = InputStub();

            if (type > 0) {
                //Touch Trig
                if (type != m_touch) {
                    m_trig = 0;
                    m_drag = 0;
                    m_tap = 0;
                    m_touch = type;
                    m_dragSt = m_position;
                    m_lengthBase = m_length;
                }

                //ピンチ操作判定
                if (!m_bMouseWheel) {
                    if (Input.touchCount < 2) {
                        m_pinchRatio = 1;
                        m_bPinch = false;
                    } else if (!m_bPinch && Mathf.Abs(m_lengthBase - m_length) > 25) {
                        m_bPinch = true;
                    }
                }

                //ドラッグ判定
                if ((m_position - m_dragSt).SqrMagnitude() > m_DragRange) {
                    // m_DragRange is compared with a squared distance, so a drag starts after
                    // moving about 17.3 pixels from m_dragSt and stays set until release.
                    m_drag = m_touch;
                }
                //ドラッグ座標は常に更新
                if (m_drag > 0) {
                    m_dragEd = m_position;
                }

                //タッチ継続カウント
                m_cnt++;
            } else {
                //TouchOff
                if (m_touch > 0) {
                    //トリガ召喚
                    if (m_drag == 0) {
                        // On release m_trig is set for any touch and m_tap only without a drag;
                        // the next touchless frame clears both, so each lasts one frame.
                        m_trig = m_touch;
                        m_tap = m_touch;
                    } else {
                        m_drag = 0;
                        m_trig = m_touch;
                    }
                    m_touch = 0;
                    m_bPinch = false;
                } else {
                    m_trig = 0;
                    m_tap = 0;
                    m_bPinch = false;
                }
                // m_cnt is not reset when the type changes, only on a frame without touch.
                m_cnt = 0;
            }

            //ピンチ
            if (m_bMouseWheel) {
                m_bPinch = true;
            }
            // The m_lengthBase check avoids dividing by a base below 1, such as the 0 of a single
            // touch; wheel input keeps InputStub's ratio.
            if (m_bPinch && m_lengthBase >= 1 && !m_bMouseWheel) {
                m_pinchRatio = m_length / m_lengthBase;
            }
        }

        //--------
        // 取得認識式
        //--------

        //タッチ
        public int GetTouch()
        {
            return m_touch;
        }

        //座標
        public Vector2 GetPosition()
        {
            return m_position;
        }

        //トリガ
        public int GetTrig()
        {
            return m_trig;
        }

        //タップ
        public int GetTap()
        {
            return m_tap;
        }

        //ドラッグ
        public int GetDrag()
        {
            return m_drag;
        }

        //ドラッグ座標
        public Vector2 GetDragSt()
        {
            return m_dragSt; 
        }

        //ドラッグ座標(終了点)
        public Vector2 GetDragEd()
        {
            return m_dragEd;
        }

        //ドラッグ距離
        public Vector2 GetDragDiff()
        {
            return m_dragEd - m_dragSt;
        }

        //ドラッグ座標のリセット
        public void ResetDrag()
        {
            // The next GetDragDiff then measures only movement after this call.
            m_dragSt = m_dragEd;
        }

        //ピンチ
        public bool GetPinch()
        {
            return m_bPinch;
        }

        //ピンチ倍率
        public float GetPinchRatio()
        {
            return m_pinchRatio;
        }

        //マウスホイール動作か
        public bool GetMouseWheel()
        {
            return m_bMouseWheel;
        }

        //タッチ時間
        public int GetCntTouchStart()
        {
            return m_cnt; 
        }
}
