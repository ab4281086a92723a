/*
 * Fixed screen rectangles for the stronghold screens' labels and buttons, plus helpers that place
 * a rectangle on a grid using the base rectangle's own size as the cell size. The fields are plain
 * static values, so any code may change them for every later reader.
 */
using UnityEngine;
using nsCommon;
namespace nsStronghold {
	public static class RectData {
		public static Rect RECT_WOOD_LABEL = new Rect(700 , 50 , 154, 30);
		public static Rect RECT_STEEL_LABEL = new Rect(700 , 80 , 154, 30);
		public static Rect RECT_RAGNITE_LABEL = new Rect(700 , 110, 154, 30);
		public static Rect RECT_DUCAT_LABEL = new Rect(700 , 140 , 154, 30);

		public static Rect RECT_CONSTRUCTION_TIME = new Rect(10, 400, 300, 25);

		public static Rect RECT_CONSTRUCTION_BUTTON = new Rect(700, 350, 140, 50);

		/// <summary>
		/// The menu and return buttons share one rectangle.
		/// </summary>
		public static Rect RECT_MENU_BUTTON = new Rect(700, 410, 140, 50);
		public static Rect RECT_RETURN_BUTTON = new Rect(700, 410, 140, 50);


		public static Rect RECT_CONSTRUCTION_LABEL = new Rect(20, 20, 200, 40);
		public static Rect RECT_CONSTRUCTON_RESOURCE = new Rect(220, 20, 200, 40);

		public static Rect RECT_SUB_MENU_BUTTON = new Rect(150, 50, 350, 100);

		public static Rect RECT_FACILITY_NAME = new Rect(20, 20, 200, 30);



		public static Rect RECT_LEVELUP_RESOURCE = new Rect(650, 270, 200, 50);
		public static Rect RECT_LEVELUP_TIME = new Rect(650, 310, 200, 50);
		public static Rect RECT_LEVELUP_BUTTON = new Rect(700, 100, 140, 50);

		public static Rect RECT_TERMINAL_PARAM = new Rect(100, 100, 200, 50);
		public static Rect RECT_TERMINAL_NEXT_PARAM = new Rect(100, 210, 200, 30);
		public static Rect RECT_TERMINAL_LEVELUP_BUTTON = new Rect(100, 330, 200, 50);

		public static Rect RECT_CONSTRUCTON_SPEED_LABEL = new Rect(650, 100, 140, 30);
		public static Rect RECT_RESOURCE_ADD_LABEL = new Rect(650, 140, 140, 30);
		public static Rect RECT_RESOURCE_SUB_LABEL = new Rect(650, 180, 140, 30);
		public static Rect RECT_FAME_ADD_LABEL = new Rect(650, 220, 140, 30);
		public static Rect RECT_FAME_SUB_LABEL = new Rect(650, 260, 140, 30);

		public static Rect RECT_BOX_GACHA_PARAM = new Rect(70 , 370, 50, 20);
		public static int BOX_GACHA_WIDTH_SPACE = 0;
		public static int BOX_GACHA_HEIGHT_SPACE = 5;	

		public static Rect RECT_LAND_BASE = new Rect(150, 20, 50, 50);


		public static Rect RectArrayPos(Rect rectBase , int x , int y)
		{
			// Cell (x, y) is offset by whole widths and heights; for example, RECT_BOX_GACHA_PARAM
			// (70, 370, 50, 20) at x=2, y=1 gives (170, 390, 50, 20).
			return new Rect(rectBase.x + rectBase.width * x , rectBase.y + rectBase.height * y , rectBase.width , rectBase.height);
		}
		
		public static Rect RectArrayPos(Rect rectBase , int x , int y , int sizeX , int sizeY)
		{
			// sizeは付加するサイズ。サイズを変更するのではない
			return new Rect(rectBase.x + rectBase.width * x , rectBase.y + rectBase.height * y ,
			                rectBase.width * sizeX , rectBase.height * sizeY);
		}
		

	}

}
