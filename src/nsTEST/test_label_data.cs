/*
 * Holds four short-typed label indexes, numbered 0 to 3, in a static class.
 */
using UnityEngine;

namespace nsTEST{
	public static class test_label_data{
		public enum eTEST_LABEL_DATA : short{
			LABEL_TEST_FNTSIZE_ST_00		= 0,	//INDEX = 0
			LABEL_TEST_FNTSIZE_ST_01,				//INDEX = 1
			LABEL_TEST_FNTSIZE_ST_02,				//INDEX = 2
			LABEL_TEST_FNTSIZE_ST_03,				//INDEX = 3
		};
	};
}
