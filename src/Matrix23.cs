using UnityEngine;

/// <summary>
/// Row-major 2x3 affine matrix in a flat array: m[0..2] is the first row (a, c, tx) and m[3..5] the
/// second (b, d, ty); the bottom row 0,0,1 is implied. As with Matrix33, struct copies share m.
/// </summary>
public struct Matrix23
{
    private const int ROW_NUM = 2;		//行数
    private const int COLUMN_NUM = 3;	//列数

    public float[] m;			//要素数

    //行列の初期化(全要素をhValで埋める)
    public Matrix23( float hVal)
    {
        m = new float[COLUMN_NUM * ROW_NUM]{
            hVal, hVal, hVal,
            hVal, hVal, hVal,
        };
    }

    public void Copy(Matrix23 hMtx)
    {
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
    }

    /// <summary>
    /// 逆行列を hOutF[0..5] に書き出す。行列式が0なら hOutF はそのまま
    /// </summary>
    public void Inverse(float[] hOutF)
    {
        float det = m[0] * m[4] - m[3] * m[1];

        if (det == 0)
        {
            return;
        }

        det = 1 / det;

        hOutF[0] = m[4] * det;
        hOutF[1] = -m[1] * det;
        hOutF[2] = (m[1] * m[5] - m[4] * m[2]) * det;
        hOutF[3] = -m[3] * det;
        hOutF[4] = m[0] * det;
        hOutF[5] = -(m[0] * m[5] - m[3] * m[2]) * det;
    }

    /// <summary>
    /// Unityの4x4行列へ変換(z はそのまま通す)
    /// </summary>
    public void ToUnityMatrix(ref Matrix4x4 hMtx)
    {
        hMtx.m00 = m[0]; hMtx.m01 = m[1]; hMtx.m02 = 0; hMtx.m03 = m[2];
        hMtx.m10 = m[3]; hMtx.m11 = m[4]; hMtx.m12 = 0; hMtx.m13 = m[5];
        hMtx.m20 = 0;    hMtx.m21 = 0;    hMtx.m22 = 1; hMtx.m23 = 0;
        hMtx.m30 = 0;    hMtx.m31 = 0;    hMtx.m32 = 0; hMtx.m33 = 1;
    }

    /// <summary>
    /// hMtx1 * hMtx2 (hMtx2 が先に掛かる)
    /// </summary>
    public static Matrix23 operator *(Matrix23 hMtx1, Matrix23 hMtx2)
    {
        Matrix23 mtx3 = new Matrix23(0);
        mtx3.m[0] = hMtx1.m[0] * hMtx2.m[0] + hMtx1.m[1] * hMtx2.m[3];
        mtx3.m[1] = hMtx1.m[0] * hMtx2.m[1] + hMtx1.m[1] * hMtx2.m[4];
        mtx3.m[2] = hMtx1.m[0] * hMtx2.m[2] + hMtx1.m[1] * hMtx2.m[5] + hMtx1.m[2];
        mtx3.m[3] = hMtx1.m[3] * hMtx2.m[0] + hMtx1.m[4] * hMtx2.m[3];
        mtx3.m[4] = hMtx1.m[3] * hMtx2.m[1] + hMtx1.m[4] * hMtx2.m[4];
        mtx3.m[5] = hMtx1.m[3] * hMtx2.m[2] + hMtx1.m[4] * hMtx2.m[5] + hMtx1.m[5];
        return mtx3;
    }
}
