/*
 * Builds and applies 3×4 matrices for 3D affine transforms, held as a 3×4 array with an implied
 * bottom row 0, 0, 0, 1. The builder methods overwrite all twelve elements in place. Their
 * rotation part is Rz·Ry·Rx and their translation sits in column 3. ConvertVectorByMatrix maps
 * points as (x, y, z, 1). The product operator composes two such transforms. ToUnityMatrix expands
 * the result into a full Matrix4x4.
 */
using UnityEngine;

namespace nsMath
{
    public struct Matrix34
    {
        private const int ROW_NUM = 3;		//行数
        private const int COLUMN_NUM = 4;	//列

        /// <summary>
        /// Indexed as m[row, column]. As an array reference, it is shared by every copy of the
        /// struct, so a mutating call on one copy changes all of them. A default Matrix34 has m
        /// null, and its methods throw until a constructor has run.
        /// </summary>
        public float[,] m;			//要素数

        //行列の初期化
        public Matrix34(float hVal)
        {
            // Puts 1 on the diagonal and hVal elsewhere, including the translation column, so new
            // Matrix34(0) is the identity.
            m = new float[ROW_NUM, COLUMN_NUM]
            {
                {1, hVal, hVal, hVal},
                {hVal, 1, hVal, hVal},
                {hVal, hVal, 1, hVal},
            };
        }

        public Matrix34(
            float _00, float _01, float _02, float _03,
            float _10, float _11, float _12, float _13,
            float _20, float _21, float _22, float _23)
        {
            m = new float[ROW_NUM, COLUMN_NUM]
            {
                { _00, _01, _02, _03 },
                { _10, _11, _12, _13 },
                { _20, _21, _22, _23 }
            };
        }

        #region 行列の操作
        /// <summary>
        /// 単位行列を作成する
        /// </summary>
        public void Identity()
        {
            m[0, 0] = 1; m[0, 1] = 0; m[0, 2] = 0; m[0, 3] = 0;
            m[1, 0] = 0; m[1, 1] = 1; m[1, 2] = 0; m[1, 3] = 0;
            m[2, 0] = 0; m[2, 1] = 0; m[2, 2] = 1; m[2, 3] = 0;
        }

        /// <summary>
        /// 平行処理行列作成
        /// </summary>
        public void Translate(Vector3 hPos)
        {
            // Column 3 holds the offset, which ConvertVectorByMatrix adds after the 3×3 part.
            m[0, 0] = 1; m[0, 1] = 0; m[0, 2] = 0; m[0, 3] = hPos.x;
            m[1, 0] = 0; m[1, 1] = 1; m[1, 2] = 0; m[1, 3] = hPos.y;
            m[2, 0] = 0; m[2, 1] = 0; m[2, 2] = 1; m[2, 3] = hPos.z;
        }

        /// <summary>
        /// 平行処理行列作成(2D追加)
        /// </summary>
        public void Translate(Vector2 hPos)
        {
            // Same as the Vector3 overload, with a z offset of 0.
            m[0, 0] = 1; m[0, 1] = 0; m[0, 2] = 0; m[0, 3] = hPos.x;
            m[1, 0] = 0; m[1, 1] = 1; m[1, 2] = 0; m[1, 3] = hPos.y;
            m[2, 0] = 0; m[2, 1] = 0; m[2, 2] = 1; m[2, 3] = 0;
        }

        /// <summary>
        /// 回転行列作成
        /// </summary>
        public void RotateXYZ(float hRotX, float hRotY, float hRotZ)
        {
            // All three angles are in radians.
            float sinX = Mathf.Sin(hRotX);
            float cosX = Mathf.Cos(hRotX);
            float sinY = Mathf.Sin(hRotY);
            float cosY = Mathf.Cos(hRotY);
            float sinZ = Mathf.Sin(hRotZ);
            float cosZ = Mathf.Cos(hRotZ);

            // The entries equal Rz·Ry·Rx. A point is therefore rotated about X first, then Y, then
            // Z.
            m[0, 0] = cosZ * cosY; m[0, 1] = cosZ * sinY * sinX - cosX * sinZ; m[0, 2] = cosX * cosZ * sinY + sinX * sinZ; m[0, 3] = 0;
            m[1, 0] = cosY * sinZ; m[1, 1] = sinX * sinY * sinZ + cosX * cosZ; m[1, 2] = cosX * sinY * sinZ - sinX * cosZ; m[1, 3] = 0;
            m[2, 0] = -sinY; m[2, 1] = sinX * cosY; m[2, 2] = cosX * cosY; m[2, 3] = 0;
        }

        /// <summary>
        /// 回転行列作成(2D追加)
        /// </summary>
        public void RotateZ(float hRot)
        {
            float sinZ = Mathf.Sin(hRot);
            float cosZ = Mathf.Cos(hRot);

            // Turns in the XY plane only, leaving z unchanged. This is the same as RotateXYZ(0, 0,
            // hRot).
            m[0, 0] = cosZ; m[0, 1] = -sinZ; m[0, 2] = 0; m[0, 3] = 0;
            m[1, 0] = sinZ; m[1, 1] = cosZ; m[1, 2] = 0; m[1, 3] = 0;
            m[2, 0] = 0; m[2, 1] = 0; m[2, 2] = 1; m[2, 3] = 0;
        }

        /// <summary>
        /// スケール行列作成
        /// </summary>
        public void Scale(float hScaleX, float hScaleY, float hScaleZ)
        {
            // The translation column is reset to zero here too.
            m[0, 0] = hScaleX; m[0, 1] = 0; m[0, 2] = 0; m[0, 3] = 0;
            m[1, 0] = 0; m[1, 1] = hScaleY; m[1, 2] = 0; m[1, 3] = 0;
            m[2, 0] = 0; m[2, 1] = 0; m[2, 2] = hScaleZ; m[2, 3] = 0;
        }

        /// <summary>
        /// 平行処理(Trs)、回転(Rot)、平行(Scl)統合行列作成
        /// </summary>
        public void TransRotScale(float hTrsX, float hTrsY, float hTrsZ, float hRotX, float hRotY, float hRotZ, float hSclX, float hSclY, float hSclZ)
        {
            float sinX = Mathf.Sin(hRotX);
            float cosX = Mathf.Cos(hRotX);
            float sinY = Mathf.Sin(hRotY);
            float cosY = Mathf.Cos(hRotY);
            float sinZ = Mathf.Sin(hRotZ);
            float cosZ = Mathf.Cos(hRotZ);

            // Each column of Rz·Ry·Rx is multiplied by the scale on its axis, which is the same as
            // rotation × scale. Points are scaled, then rotated, then offset. With all angles 0,
            // scale (2, 2, 2) and offset (1, 0, 0), the point (1, 0, 0) becomes (3, 0, 0).
            m[0, 0] = cosY * cosZ * hSclX; m[0, 1] = (sinX * sinY * cosZ - cosX * sinZ) * hSclY; m[0, 2] = (cosX * sinY * cosZ + sinX * sinZ) * hSclZ;
            m[1, 0] = cosY * sinZ * hSclX; m[1, 1] = (sinX * sinY * sinZ + cosX * cosZ) * hSclY; m[1, 2] = (cosX * sinY * sinZ - sinX * cosZ) * hSclZ;
            m[2, 0] = -sinY * hSclX; m[2, 1] = sinX * cosY * hSclY; m[2, 2] = cosX * cosY * hSclZ;

            // The translation is written after the 3×3 part and is not affected by scale or
            // rotation.
            m[0, 3] = hTrsX;
            m[1, 3] = hTrsY;
            m[2, 3] = hTrsZ;
        }

        /// <summary>
        /// 平行処理(Trs)、回転(XYZ)、平行(Scl)統合行列作成
        /// </summary>
        public void TransRotScale(Vector3 hTrs, Vector3 hRot, Vector3 hScl)
        {
            float sinX = Mathf.Sin(hRot.x);
            float cosX = Mathf.Cos(hRot.x);
            float sinY = Mathf.Sin(hRot.y);
            float cosY = Mathf.Cos(hRot.y);
            float sinZ = Mathf.Sin(hRot.z);
            float cosZ = Mathf.Cos(hRot.z);

            // Same formulas as the float overload, with the components read from the vectors.
            m[0, 0] = cosY * cosZ * hScl.x; m[0, 1] = (sinX * sinY * cosZ - cosX * sinZ) * hScl.y; m[0, 2] = (cosX * sinY * cosZ + sinX * sinZ) * hScl.z;
            m[1, 0] = cosY * sinZ * hScl.x; m[1, 1] = (sinX * sinY * sinZ + cosX * cosZ) * hScl.y; m[1, 2] = (cosX * sinY * sinZ - sinX * cosZ) * hScl.z;
            m[2, 0] = -sinY * hScl.x; m[2, 1] = sinX * cosY * hScl.y; m[2, 2] = cosX * cosY * hScl.z;

            m[0, 3] = hTrs.x;
            m[1, 3] = hTrs.y;
            m[2, 3] = hTrs.z;
        }

        /// <summary>
        /// 平行処理(Trs)、回転(Rot)、平行(scl)統合行列作成(2D追加)
        /// </summary>
        public void TransRotScale2D(Vector2 hTrs, float hRot, Vector2 hScl)
        {
            float sinZ = Mathf.Sin(hRot);
            float cosZ = Mathf.Cos(hRot);

            // Matches TransRotScale with X and Y rotation 0, a z scale of 1 and a z offset of 0. z
            // passes through unchanged.
            m[0, 0] = cosZ * hScl.x; m[0, 1] = -sinZ * hScl.y; m[0, 2] = 0;
            m[1, 0] = sinZ * hScl.x; m[1, 1] = cosZ * hScl.y; m[1, 2] = 0;
            m[2, 0] = 0; m[2, 1] = 0; m[2, 2] = 1;

            m[0, 3] = hTrs.x;
            m[1, 3] = hTrs.y;
            m[2, 3] = 0;
        }

        #endregion

        #region 座標変換関連
        /// <summary>
        /// ベクトルを行列で変換する
        /// </summary>
        public Vector3 ConvertVectorByMatrix(Vector3 pos)
        {
            // Treats pos as (x, y, z, 1), so the translation column is always added.
            return new Vector3()
            {
                x = m[0, 0] * pos.x + m[0, 1] * pos.y + m[0, 2] * pos.z + m[0, 3],
                y = m[1, 0] * pos.x + m[1, 1] * pos.y + m[1, 2] * pos.z + m[1, 3],
                z = m[2, 0] * pos.x + m[2, 1] * pos.y + m[2, 2] * pos.z + m[2, 3],
            };
        }
        #endregion

        #region 行列のデバック関連
        public UnityEngine.Matrix4x4 ToUnityMatrix()
        {
            UnityEngine.Matrix4x4 tMtx;
            tMtx = new Matrix4x4();
            // Unity's mRC fields are row R, column C, so the layout carries over unchanged.
            tMtx.m00 = m[0, 0];
            tMtx.m01 = m[0, 1];
            tMtx.m02 = m[0, 2];
            tMtx.m03 = m[0, 3];
            tMtx.m10 = m[1, 0];
            tMtx.m11 = m[1, 1];
            tMtx.m12 = m[1, 2];
            tMtx.m13 = m[1, 3];
            tMtx.m20 = m[2, 0];
            tMtx.m21 = m[2, 1];
            tMtx.m22 = m[2, 2];
            tMtx.m23 = m[2, 3];
            // Supplies the affine bottom row that this type leaves implied.
            tMtx.m30 = 0;
            tMtx.m31 = 0;
            tMtx.m32 = 0;
            tMtx.m33 = 1;
            return tMtx;
        }

        public void Log()
        {
            // Prints three rows, one per line, with four elements each.
            UnityEngine.Debug.Log(
                m[0, 0] + ", " + m[0, 1] + ", " + m[0, 2] + ", " + m[0, 3] + "\n" +
                m[1, 0] + ", " + m[1, 1] + ", " + m[1, 2] + ", " + m[1, 3] + "\n" +
                m[2, 0] + ", " + m[2, 1] + ", " + m[2, 2] + ", " + m[2, 3]);
        }

        public override string ToString()
        {
            return m[0, 0] + ", " + m[0, 1] + ", " + m[0, 2] + ", " + m[0, 3] + "\n" +
                m[1, 0] + ", " + m[1, 1] + ", " + m[1, 2] + ", " + m[1, 3] + "\n" +
                m[2, 0] + ", " + m[2, 1] + ", " + m[2, 2] + ", " + m[2, 3];
        }

        #endregion

        #region operator

        public static Matrix34 operator *(Matrix34 hMat1, Matrix34 hMat2)
        {
            Matrix34 matRet = new Matrix34(0);

            // Both operands are treated as 4×4 matrices with bottom row 0, 0, 0, 1. The 3×3 part
            // is therefore a plain product. The result applies hMat2 first and then hMat1 to a
            // point.
            matRet.m[0, 0] = hMat1.m[0, 0] * hMat2.m[0, 0] + hMat1.m[0, 1] * hMat2.m[1, 0] + hMat1.m[0, 2] * hMat2.m[2, 0];
            matRet.m[0, 1] = hMat1.m[0, 0] * hMat2.m[0, 1] + hMat1.m[0, 1] * hMat2.m[1, 1] + hMat1.m[0, 2] * hMat2.m[2, 1];
            matRet.m[0, 2] = hMat1.m[0, 0] * hMat2.m[0, 2] + hMat1.m[0, 1] * hMat2.m[1, 2] + hMat1.m[0, 2] * hMat2.m[2, 2];
            // The translation column is hMat1's 3×3 part times hMat2's offset, plus hMat1's own
            // offset. For hMat1 = Translate(1, 0, 0) and hMat2 = Scale(2, 2, 2), m[0, 3] = 1.
            matRet.m[0, 3] = hMat1.m[0, 0] * hMat2.m[0, 3] + hMat1.m[0, 1] * hMat2.m[1, 3] + hMat1.m[0, 2] * hMat2.m[2, 3] + hMat1.m[0, 3];

            matRet.m[1, 0] = hMat1.m[1, 0] * hMat2.m[0, 0] + hMat1.m[1, 1] * hMat2.m[1, 0] + hMat1.m[1, 2] * hMat2.m[2, 0];
            matRet.m[1, 1] = hMat1.m[1, 0] * hMat2.m[0, 1] + hMat1.m[1, 1] * hMat2.m[1, 1] + hMat1.m[1, 2] * hMat2.m[2, 1];
            matRet.m[1, 2] = hMat1.m[1, 0] * hMat2.m[0, 2] + hMat1.m[1, 1] * hMat2.m[1, 2] + hMat1.m[1, 2] * hMat2.m[2, 2];
            matRet.m[1, 3] = hMat1.m[1, 0] * hMat2.m[0, 3] + hMat1.m[1, 1] * hMat2.m[1, 3] + hMat1.m[1, 2] * hMat2.m[2, 3] + hMat1.m[1, 3];

            // The third row follows the same pattern as the first two.
            matRet.m[2, 0] = hMat1.m[2, 0] * hMat2.m[0, 0] + hMat1.m[2, 1] * hMat2.m[1, 0] + hMat1.m[2, 2] * hMat2.m[2, 0];
            matRet.m[2, 1] = hMat1.m[2, 0] * hMat2.m[0, 1] + hMat1.m[2, 1] * hMat2.m[1, 1] + hMat1.m[2, 2] * hMat2.m[2, 1];
            matRet.m[2, 2] = hMat1.m[2, 0] * hMat2.m[0, 2] + hMat1.m[2, 1] * hMat2.m[1, 2] + hMat1.m[2, 2] * hMat2.m[2, 2];
            matRet.m[2, 3] = hMat1.m[2, 0] * hMat2.m[0, 3] + hMat1.m[2, 1] * hMat2.m[1, 3] + hMat1.m[2, 2] * hMat2.m[2, 3] + hMat1.m[2, 3];

            return matRet;
        }
        #endregion
    }
}
