/*
 * Row-major 4x4 float matrix that transforms Vector3 points, with translation held in the last
 * column. Identity, RotateXYZ and Scale rewrite all sixteen cells. Translate and both
 * TransRotScale overloads write only the top three rows, so row 3 keeps whatever the constructor
 * or an earlier call left there. ConvertVectorByMatrix applies the top three rows to a point with
 * w taken as 1. Operator * returns a new product without touching either operand.
 */
using UnityEngine;

namespace nsMath
{
	/// <summary>
	/// ４×４行列を扱うクラス
	/// </summary>
	public struct Matrix44
	{
		#region 定数
		
		private const int ROW_NUM = 4;
		private const int COLUMN_NUM = 4;
		
		#endregion

		#region メンバ変数
		
		/// <summary>
		/// Indexed [row, column]. Being an array, it is shared by copies of the struct, so a setter
		/// called on a copy also changes the original. A default Matrix44 has it null until a
		/// constructor runs.
		/// </summary>
		public float[,] m;

		#endregion

		#region コンストラクタ

		/// <summary>
		/// 行列の初期化
		/// </summary>
		public Matrix44( float hVal )
		{
			// Puts 1 on the diagonal and hVal everywhere else, so new Matrix44(0) is the identity
			// and new Matrix44(2) has every off-diagonal cell equal to 2.
			m = new float[,] { { 1.0f, hVal, hVal, hVal }, { hVal, 1.0f, hVal, hVal }, { hVal, hVal, 1.0f, hVal }, { hVal, hVal, hVal, 1.0f } };
		}
		
		/// <summary>
		/// 行列の初期化
		/// </summary>
		public Matrix44( float _00, float _01, float _02, float _03,
						 float _10, float _11, float _12, float _13,
						 float _20, float _21, float _22, float _23,
						 float _30, float _31, float _32, float _33 )
		{
			// Arguments are taken row by row; _03, _13 and _23 form the translation column that
			// ConvertVectorByMatrix adds.
			m = new float[,] {  { _00, _01, _02, _03 }, 
								{ _10, _11, _12, _13 },
								{ _20, _21, _22, _23 },
								{ _30, _31, _32, _33 } };
		}

		#endregion

		#region メンバ関数
		
		/// <summary>
		/// 単位行列を作成する
		/// </summary>
		public void Identity()
		{
			m[0,0] = 1.0f;	m[0,1] = 0;		m[0,2] = 0;		m[0,3] = 0;
			m[1,0] = 0;		m[1,1] = 1.0f;	m[1,2] = 0;		m[1,3] = 0;
			m[2,0] = 0;		m[2,1] = 0;		m[2,2] = 1.0f;	m[2,3] = 0;
			m[3,0] = 0;		m[3,1] = 0;		m[3,2] = 0;		m[3,3] = 1.0f;
		}

		/// <summary>
		/// 平行移動行列を作成する
		/// </summary>
		public void Translate( Vector3 hPos )
		{
			// 引数に渡されたベクトル分移動する⾏列
			m[0,0] = 1.0f;	m[0,1] = 0;		m[0,2] = 0;		m[0,3] = hPos.x;
			// Rows 0 to 2 become identity plus the offset column, and row 3 is not written; from
			// identity, translating by (1,2,3) maps point (0,0,0) to (1,2,3).
			m[1,0] = 0;		m[1,1] = 1.0f;	m[1,2] = 0;		m[1,3] = hPos.y;
			m[2,0] = 0;		m[2,1] = 0;		m[2,2] = 1.0f;	m[2,3] = hPos.z;
		}
		
		/// <summary>
		/// 回転行列を作成する
		/// </summary>
		public void RotateXYZ( float hRotX, float hRotY, float hRotZ )
		{
			// Angles are in radians, as Mathf.Sin and Mathf.Cos expect.
			float sinX = Mathf.Sin( hRotX );
			float cosX = Mathf.Cos( hRotX );
			float sinY = Mathf.Sin( hRotY );
			float cosY = Mathf.Cos( hRotY );
			float sinZ = Mathf.Sin( hRotZ );
			float cosZ = Mathf.Cos( hRotZ );
			
			// 行列作成
			m[0,0] = cosZ*cosY;				m[0,1] = cosZ*sinY*sinX - cosX*sinZ;	m[0,2] = cosX*cosZ*sinY + sinX*sinZ;	m[0,3] = 0;
			// The cells equal Rz*Ry*Rx, so a point is turned about X first, then Y, then Z; with
			// only hRotZ = π/2, (1,0,0) maps to about (0,1,0). Translation is cleared to zero.
			m[1,0] = cosY*sinZ;				m[1,1] = sinX*sinY*sinZ + cosX*cosZ;	m[1,2] = cosX*sinY*sinZ - sinX*cosZ;	m[1,3] = 0;
			m[2,0] = -sinY;					m[2,1] = sinX*cosY;						m[2,2] = cosX*cosY;						m[2,3] = 0;
			m[3,0] = 0;						m[3,1] = 0;								m[3,2] = 0;								m[3,3] = 1;
		}
		
		/// <summary>
		/// スケーリング行列を作成する
		/// </summary>
		public void Scale( float hScaleX, float hScaleY, float hScaleZ )
		{
			// All four rows are rewritten, so any earlier translation or rotation is cleared.
			m[0,0] = hScaleX;		m[0,1] = 0;				m[0,2] = 0;				m[0,3] = 0;
			m[1,0] = 0;				m[1,1] = hScaleY;		m[1,2] = 0;				m[1,3] = 0;
			m[2,0] = 0;				m[2,1] = 0;				m[2,2] = hScaleZ;		m[2,3] = 0;
			m[3,0] = 0;				m[3,1] = 0;				m[3,2] = 0;				m[3,3] = 1;
		}

		/// <summary>
		/// 平行移動・回転・スケーリング行列を一緒に作成する
		/// </summary>
		public void TransRotScale( float hTrsX, float hTrsY, float hTrsZ,
								   float hRotX, float hRotY, float hRotZ,
								   float hSclX, float hSclY, float hSclZ )
		{
			// Builds the RotateXYZ matrix with each column multiplied by its axis scale, then sets
			// the translation column. This gives T*R*S, so points are scaled, then rotated, then
			// moved. Row 3 is not written.
			float sinX = Mathf.Sin( hRotX );
			float cosX = Mathf.Cos( hRotX );
			float sinY = Mathf.Sin( hRotY );
			float cosY = Mathf.Cos( hRotY );
			float sinZ = Mathf.Sin( hRotZ );
			float cosZ = Mathf.Cos( hRotZ );

			// 行列作成
			m[0,0] = cosZ*cosY*hSclX;				
			m[0,1] = (cosZ*sinY*sinX - cosX*sinZ)*hSclY;	
			m[0,2] = (cosX*cosZ*sinY + sinX*sinZ)*hSclZ;	
			
			m[1,0] = cosY*sinZ*hSclX;				
			m[1,1] = (sinX*sinY*sinZ + cosX*cosZ)*hSclY;	
			m[1,2] = (cosX*sinY*sinZ - sinX*cosZ)*hSclZ;	
			
			m[2,0] = -sinY*hSclX;					
			m[2,1] = sinX*cosY*hSclY;						
			m[2,2] = cosX*cosY*hSclZ;
			
			// With no rotation, scale (2,3,4) and translation (5,6,7), point (1,1,1) maps to
			// (7,9,11).
			m[0,3] = hTrsX;
			m[1,3] = hTrsY;
			m[2,3] = hTrsZ;
		}

		/// <summary>
		/// 平行移動・回転・スケーリング行列を一緒に作成する
		/// </summary>
		public void TransRotScale( Vector3 hTrs, Vector3 hRot, Vector3 hScl )
		{
			// Gives the same cells as the float overload, taking each triple from a Vector3.
			float sinX, cosX, sinY, cosY, sinZ, cosZ;

			// 変数準備
			sinX = Mathf.Sin( hRot.x );
			cosX = Mathf.Cos( hRot.x );
			sinY = Mathf.Sin( hRot.y );
			cosY = Mathf.Cos( hRot.y );
			sinZ = Mathf.Sin( hRot.z );
			cosZ = Mathf.Cos( hRot.z );

			// 行列作成
			m[0,0] = cosZ*cosY*hScl.x;				
			m[0,1] = (cosZ*sinY*sinX - cosX*sinZ)*hScl.y;	
			m[0,2] = (cosX*cosZ*sinY + sinX*sinZ)*hScl.z;	
			
			m[1,0] = cosY*sinZ*hScl.x;				
			m[1,1] = (sinX*sinY*sinZ + cosX*cosZ)*hScl.y;	
			m[1,2] = (cosX*sinY*sinZ - sinX*cosZ)*hScl.z;	
			
			m[2,0] = -sinY*hScl.x;					
			m[2,1] = sinX*cosY*hScl.y;						
			m[2,2] = cosX*cosY*hScl.z;
			
			m[0,3] = hTrs.x;
			m[1,3] = hTrs.y;
			m[2,3] = hTrs.z;
		}

		/// <summary>
		/// ベクトルを行列で変換する。
		/// </summary>
		public Vector3 ConvertVectorByMatrix(Vector3 pos){
			Vector3 vec;

			// w is taken as 1 and row 3 is never read, so there is no perspective divide and the
			// translation column is always added.
			vec.x = m[0,0] * pos.x + m[0,1] * pos.y + m[0,2] * pos.z + m[0,3];
			vec.y = m[1,0] * pos.x + m[1,1] * pos.y + m[1,2] * pos.z + m[1,3];
			vec.z = m[2,0] * pos.x + m[2,1] * pos.y + m[2,2] * pos.z + m[2,3];

			return vec;
		}


		/// <summary>
		/// ログを表示
		/// </summary>
		public void Log()
		{
			// Prints the four rows to the Unity console, one per line.
			Debug.Log( m[0,0] + ", " + m[0,1] + ", " + m[0,2] + ", " + m[0,3] + "\n" +
					   m[1,0] + ", " + m[1,1] + ", " + m[1,2] + ", " + m[1,3] + "\n" +
					   m[2,0] + ", " + m[2,1] + ", " + m[2,2] + ", " + m[2,3] + "\n" +
					   m[3,0] + ", " + m[3,1] + ", " + m[3,2] + ", " + m[3,3] );
		}
		
		public override string ToString()
		{
			// Same text as Log, returned instead of printed.
			return m[0,0] + ", " + m[0,1] + ", " + m[0,2] + ", " + m[0,3] + "\n" +
					   m[1,0] + ", " + m[1,1] + ", " + m[1,2] + ", " + m[1,3] + "\n" +
					   m[2,0] + ", " + m[2,1] + ", " + m[2,2] + ", " + m[2,3] + "\n" +
					   m[3,0] + ", " + m[3,1] + ", " + m[3,2] + ", " + m[3,3];
		}
		
		#endregion

		#region 演算子オーバーロード

		public static Matrix44 operator *( Matrix44 hMat1, Matrix44 hMat2 )
		{
			// The result gets its own array, and all sixteen cells are overwritten below, so it
			// shares no storage with either operand.
			Matrix44 hRetVal = new Matrix44(0);
			
			// Row-by-column product hMat1*hMat2, so applying the result to a point applies hMat2
			// first. Order matters: T*R rotates then moves, while R*T moves then rotates.
			hRetVal.m[0,0] = hMat1.m[0,0]*hMat2.m[0,0] + hMat1.m[0,1]*hMat2.m[1,0] + hMat1.m[0,2]*hMat2.m[2,0] + hMat1.m[0,3]*hMat2.m[3,0];
			hRetVal.m[0,1] = hMat1.m[0,0]*hMat2.m[0,1] + hMat1.m[0,1]*hMat2.m[1,1] + hMat1.m[0,2]*hMat2.m[2,1] + hMat1.m[0,3]*hMat2.m[3,1];
			hRetVal.m[0,2] = hMat1.m[0,0]*hMat2.m[0,2] + hMat1.m[0,1]*hMat2.m[1,2] + hMat1.m[0,2]*hMat2.m[2,2] + hMat1.m[0,3]*hMat2.m[3,2];
			hRetVal.m[0,3] = hMat1.m[0,0]*hMat2.m[0,3] + hMat1.m[0,1]*hMat2.m[1,3] + hMat1.m[0,2]*hMat2.m[2,3] + hMat1.m[0,3]*hMat2.m[3,3];
			hRetVal.m[1,0] = hMat1.m[1,0]*hMat2.m[0,0] + hMat1.m[1,1]*hMat2.m[1,0] + hMat1.m[1,2]*hMat2.m[2,0] + hMat1.m[1,3]*hMat2.m[3,0];
			hRetVal.m[1,1] = hMat1.m[1,0]*hMat2.m[0,1] + hMat1.m[1,1]*hMat2.m[1,1] + hMat1.m[1,2]*hMat2.m[2,1] + hMat1.m[1,3]*hMat2.m[3,1];
			hRetVal.m[1,2] = hMat1.m[1,0]*hMat2.m[0,2] + hMat1.m[1,1]*hMat2.m[1,2] + hMat1.m[1,2]*hMat2.m[2,2] + hMat1.m[1,3]*hMat2.m[3,2];
			hRetVal.m[1,3] = hMat1.m[1,0]*hMat2.m[0,3] + hMat1.m[1,1]*hMat2.m[1,3] + hMat1.m[1,2]*hMat2.m[2,3] + hMat1.m[1,3]*hMat2.m[3,3];
			hRetVal.m[2,0] = hMat1.m[2,0]*hMat2.m[0,0] + hMat1.m[2,1]*hMat2.m[1,0] + hMat1.m[2,2]*hMat2.m[2,0] + hMat1.m[2,3]*hMat2.m[3,0];
			hRetVal.m[2,1] = hMat1.m[2,0]*hMat2.m[0,1] + hMat1.m[2,1]*hMat2.m[1,1] + hMat1.m[2,2]*hMat2.m[2,1] + hMat1.m[2,3]*hMat2.m[3,1];
			hRetVal.m[2,2] = hMat1.m[2,0]*hMat2.m[0,2] + hMat1.m[2,1]*hMat2.m[1,2] + hMat1.m[2,2]*hMat2.m[2,2] + hMat1.m[2,3]*hMat2.m[3,2];
			hRetVal.m[2,3] = hMat1.m[2,0]*hMat2.m[0,3] + hMat1.m[2,1]*hMat2.m[1,3] + hMat1.m[2,2]*hMat2.m[2,3] + hMat1.m[2,3]*hMat2.m[3,3];
			hRetVal.m[3,0] = hMat1.m[3,0]*hMat2.m[0,0] + hMat1.m[3,1]*hMat2.m[1,0] + hMat1.m[3,2]*hMat2.m[2,0] + hMat1.m[3,3]*hMat2.m[3,0];
			hRetVal.m[3,1] = hMat1.m[3,0]*hMat2.m[0,1] + hMat1.m[3,1]*hMat2.m[1,1] + hMat1.m[3,2]*hMat2.m[2,1] + hMat1.m[3,3]*hMat2.m[3,1];
			hRetVal.m[3,2] = hMat1.m[3,0]*hMat2.m[0,2] + hMat1.m[3,1]*hMat2.m[1,2] + hMat1.m[3,2]*hMat2.m[2,2] + hMat1.m[3,3]*hMat2.m[3,2];
			hRetVal.m[3,3] = hMat1.m[3,0]*hMat2.m[0,3] + hMat1.m[3,1]*hMat2.m[1,3] + hMat1.m[3,2]*hMat2.m[2,3] + hMat1.m[3,3]*hMat2.m[3,3];
			
			return hRetVal;
		}
		#endregion

	}
}
