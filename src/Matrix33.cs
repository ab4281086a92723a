/*
 * Builds and applies 3×3 matrices for 2D affine transforms, stored row-major in a flat
 * nine-element array. Builders such as Identity, Translate, Rotate, Scale and TransRotScale
 * overwrite all nine elements of the existing array in place. ConvertVectorByMatrix and the vector
 * operator then map points as column vectors (x, y, 1). Inverse, the matrix product and the
 * conversions from Matrix23 read the elements by index. Matrix23 supplies six values that become
 * the top two rows.
 */
using UnityEngine;

public struct Matrix33
{
    private const int ROW_NUM = 3;		//行数
    private const int COLUMN_NUM = 3;	//列数

    /// <summary>
    /// Element (row, column) sits at index row * 3 + column. Because this is an array reference,
    /// copies of the struct share one array, so a mutating call on one copy shows in all of them. A
    /// default Matrix33 has m null, so every method throws until a constructor has run.
    /// </summary>
    public float[] m;			//要素数

    //行列の初期化
    public Matrix33( float hVal)
    {
        // Puts 1 on the diagonal and hVal everywhere else, so new Matrix33(0) is the identity.
        m =new float[COLUMN_NUM * ROW_NUM]{
            1, hVal, hVal,
            hVal, 1, hVal,
            hVal, hVal, 1,
        };
    }

    public Matrix33(
        float _00, float _01, float _02,
        float _10, float _11, float _12,
        float _20, float _21, float _22)
    {
        m = new float[COLUMN_NUM * ROW_NUM]{
            _00, _01, _02,
            _10, _11, _12,
            _20, _21, _22,
        };
    }

    public Matrix33(Matrix23 hMtx)
    {
        // Takes the six Matrix23 values as the top two rows and appends the affine row 0, 0, 1.
        m = new float[COLUMN_NUM * ROW_NUM]{
            hMtx.m[0],hMtx.m[1],hMtx.m[2],
            hMtx.m[3],hMtx.m[4],hMtx.m[5],
            0,0,1
        };
    }

    #region 行列の操作

    public void Copy(Matrix33 hMtx)
    {
        // Writes into this matrix's existing array instead of replacing it, so any copy sharing
        // that array changes too.
        m[0] = hMtx.m[0];
        m[1] = hMtx.m[1];
        m[2] = hMtx.m[2];
        m[3] = hMtx.m[3];
        m[4] = hMtx.m[4];
        m[5] = hMtx.m[5];
        m[6] = hMtx.m[6];
        m[7] = hMtx.m[7];
        m[8] = hMtx.m[8];
    }

    public void Copy(Matrix23 hMtx)
    {
        // Only the top two rows are overwritten; m[6..8] keep their previous values.
        m[0] = hMtx.m[0];
        m[1] = hMtx.m[1];
        m[2] = hMtx.m[2];
        m[3] = hMtx.m[3];
        m[4] = hMtx.m[4];
        m[5] = hMtx.m[5];
    }
    /// <summary>
    /// 単位行列を作成する
    /// </summary>
    public void Identity()
    {
        m[0] = 1; m[1] = 0; m[2] = 0;
        m[3] = 0; m[4] = 1; m[5] = 0;
        m[6] = 0; m[7] = 0; m[8] = 1;
    }

    /// <summary>
    /// 平行処理行列作成(updated ver)
    /// </summary>
    public void Translate(Vector2 hPos)
    {
        // The offset sits in the third column, where it is added to x and y during
        // ConvertVectorByMatrix.
        m[0] = 1; m[1] = 0; m[2] = hPos.x;
        m[3] = 0; m[4] = 1; m[5] = hPos.y;
        m[6] = 0; m[7] = 0; m[8] = 1;
    }

    public void Translate(float hPosX, float hPosY)
    {
        m[0] = 1; m[1] = 0; m[2] = hPosX;
        m[3] = 0; m[4] = 1; m[5] = hPosY;
        m[6] = 0; m[7] = 0; m[8] = 1;
    }

    /// <summary>
    /// 回転行列作成(updated ver)
    /// </summary>
    public void Rotate(float hRot)
    {
        // Angles are in radians, and a positive angle turns counter-clockwise. For example, π/2
        // maps (1, 0) to (0, 1).
        float sinZ = Mathf.Sin(hRot);
        float cosZ = Mathf.Cos(hRot);

        m[0] = cosZ; m[1] = -sinZ; m[2] = 0;
        m[3] = sinZ; m[4] = cosZ; m[5] = 0;
        m[6] = 0; m[7] = 0; m[8] = 1;
    }

    public void Scale(float hScaleX, float hScaleY)
    {
        m[0] = hScaleX; m[1] = 0; m[2] = 0;
        m[3] = 0; m[4] = hScaleY; m[5] = 0;
        m[6] = 0; m[7] = 0; m[8] = 1;
    }

    /// <summary>
    /// 平行処理(Trs)、回転(Rot)、平行(scl)統合行列作成(2D追加)
    /// </summary>
    public void TransRotScale(Vector2 hTrs, float hRot, Vector2 hScl)
    {
        float sinZ = Mathf.Sin(hRot);
        float cosZ = Mathf.Cos(hRot);

        // Equivalent to translate × rotate × scale: scale first, then rotation, then offset. With
        // rotation 0, scale (2, 3) and offset (5, 7), the point (1, 1) becomes (7, 10).
        m[0] = cosZ * hScl.x; m[1] = -sinZ * hScl.y; m[2] = hTrs.x;
        m[3] = sinZ * hScl.x; m[4] = cosZ * hScl.y; m[5] = hTrs.y;
        m[6] = 0; m[7] = 0; m[8] = 1;
    }

    /// <summary>
    /// 逆行列作成(2D追加)
    /// </summary>
    public Matrix33 Inverse()
    {
        // Starts from the identity; every element is overwritten below unless the matrix is
        // singular.
        Matrix33 invMat = new Matrix33(0);

        // Determinant by the rule of Sarrus over the row-major elements.
        float det = m[0] * m[4] * m[8] + m[1] * m[5] * m[6] + m[2] * m[3] * m[7]
            - m[6] * m[4] * m[2] - m[3] * m[1] * m[8] - m[0] * m[7] * m[5];

        if (det == 0)
        {
            // A singular matrix is returned as itself, and that result shares this matrix's array.
            return this;
        }

        det = 1 / det;

        // Each element is a signed cofactor of the transposed matrix times 1/det. For Translate(2,
        // 3), det is 1 and this yields m[2] = -2 and m[5] = -3.
        invMat.m[0] = (m[4] * m[8] - m[7] * m[5]) * det;
        invMat.m[1] = -(m[1] * m[8] - m[7] * m[2]) * det;
        invMat.m[2] = (m[1] * m[5] - m[4] * m[2]) * det;
        invMat.m[3] = -(m[3] * m[8] - m[6] * m[5]) * det;
        invMat.m[4] = (m[0] * m[8] - m[6] * m[2]) * det;
        invMat.m[5] = -(m[0] * m[5] - m[3] * m[2]) * det;
        invMat.m[6] = (m[3] * m[7] - m[6] * m[4]) * det;
        invMat.m[7] = -(m[0] * m[7] - m[6] * m[1]) * det;
        invMat.m[8] = (m[0] * m[4] - m[3] * m[1]) * det;

        return invMat;
    }

    /// <summary>
    /// 逆行列作成(2D追加)
    /// </summary>
    public static void Inverse(float[] hOutF, Matrix23 hMat)
    {
        // Treats hMat as an affine matrix with an implicit bottom row 0, 0, 1, so the determinant
        // reduces to the 2×2 linear part. hOutF needs at least nine elements. When det is 0, hOutF
        // is left untouched.
        float det = hMat.m[0] * hMat.m[4] - hMat.m[3] * hMat.m[1];

        if (det == 0)
        {
            return;
        }

        det = 1 / det;

        // For the values 2, 0, 6, 0, 4, 8, det is 8. The output is 0.5, 0, -3 / 0, 0.25, -2 / 0,
        // 0, 1.
        hOutF[0] = hMat.m[4] * det;
        hOutF[1] = -hMat.m[1] * det;
        hOutF[2] = (hMat.m[1] * hMat.m[5] - hMat.m[4] * hMat.m[2]) * det;
        hOutF[3] = -hMat.m[3] * det;
        hOutF[4] = hMat.m[0] * det;
        hOutF[5] = -(hMat.m[0] * hMat.m[5] - hMat.m[3] * hMat.m[2]) * det;
        hOutF[6] = 0;
        hOutF[7] = 0;
        hOutF[8] = 1;
    }

    /// <summary>
    /// 2Dベクトルを行列で変換する(updatedVer)
    /// </summary>
    public Vector2 ConvertVectorByMatrix(Vector2 pos)
    {
        // Multiplies by the column vector (x, y, 1), so the third row is never read.
        return new Vector2()
        {
            x = m[0] * pos.x + m[1] * pos.y + m[2],
            y = m[3] * pos.x + m[4] * pos.y + m[5],
        };
    }

    /// <summary>
    /// 2Dベクトルを行列で変換する(Vector3)
    /// </summary>
    public Vector3 ConvertVectorByMatrix(Vector3 pos)
    {
        Vector3 resL;
        resL = new Vector3();

        // The input z is ignored and the output z is always 0.
        resL.x = m[0] * pos.x + m[1] * pos.y + m[2];
        resL.y = m[3] * pos.x + m[4] * pos.y + m[5];
        resL.z = 0;
        return resL;
    }


    #endregion

    #region 行列のデバック関連

    public void Log()
    {
        Debug.Log(
            m[0] + ", " + m[1] + ", " + m[2] + "\n" +
            m[3] + ", " + m[4] + ", " + m[5] + "\n" +
            m[6] + ", " + m[7] + ", " + m[8]);
    }

    public override string ToString()
    {
        // Rows are separated by newlines and elements within a row by commas.
        return m[0] + ", " + m[1] + ", " + m[2] + "\n" +
            m[3] + ", " + m[4] + ", " + m[5] + "\n" +
            m[6] + ", " + m[7] + ", " + m[8];
    }

    #endregion

    #region operator

    public static Matrix33 operator *(Matrix33 hMtx1, Matrix33 hMtx2)
    {
        Matrix33 mtx3 = new Matrix33(0);
        // This is the full 3×3 product. Applied to a point, the result applies hMtx2 first and
        // then hMtx1.
        mtx3.m[0] = hMtx1.m[0] * hMtx2.m[0] + hMtx1.m[1] * hMtx2.m[3] + hMtx1.m[2] * hMtx2.m[6];
        mtx3.m[1] = hMtx1.m[0] * hMtx2.m[1] + hMtx1.m[1] * hMtx2.m[4] + hMtx1.m[2] * hMtx2.m[7];
        mtx3.m[2] = hMtx1.m[0] * hMtx2.m[2] + hMtx1.m[1] * hMtx2.m[5] + hMtx1.m[2] * hMtx2.m[8];
        mtx3.m[3] = hMtx1.m[3] * hMtx2.m[0] + hMtx1.m[4] * hMtx2.m[3] + hMtx1.m[5] * hMtx2.m[6];
        mtx3.m[4] = hMtx1.m[3] * hMtx2.m[1] + hMtx1.m[4] * hMtx2.m[4] + hMtx1.m[5] * hMtx2.m[7];
        mtx3.m[5] = hMtx1.m[3] * hMtx2.m[2] + hMtx1.m[4] * hMtx2.m[5] + hMtx1.m[5] * hMtx2.m[8];
        mtx3.m[6] = hMtx1.m[6] * hMtx2.m[0] + hMtx1.m[7] * hMtx2.m[3] + hMtx1.m[8] * hMtx2.m[6];
        mtx3.m[7] = hMtx1.m[6] * hMtx2.m[1] + hMtx1.m[7] * hMtx2.m[4] + hMtx1.m[8] * hMtx2.m[7];
        mtx3.m[8] = hMtx1.m[6] * hMtx2.m[2] + hMtx1.m[7] * hMtx2.m[5] + hMtx1.m[8] * hMtx2.m[8];
        return mtx3;
    }

    /// <summary>
    /// 2Dベクトルを行列で変換する(Vector3)
    /// </summary>
    public static Vector3 operator *(Vector3 pos, Matrix33 hMtx)
    {
        Vector3 resL;
        resL = new Vector3();

        // Although the vector is written on the left, this applies the matrix as in
        // ConvertVectorByMatrix. The input z is dropped and the output z is set to 0.
        resL.x = hMtx.m[0] * pos.x + hMtx.m[1] * pos.y + hMtx.m[2];
        resL.y = hMtx.m[3] * pos.x + hMtx.m[4] * pos.y + hMtx.m[5];
        resL.z = 0;
        return resL;
    }
    #endregion
}
