/*
 * Holds values shared across the game. Its public static fields, such as feature switches,
 * countdowns, default cue values and storage key strings, can be changed by any code at run time.
 * Its const fields, such as ball indices, object type codes and physics tuning numbers, are copied
 * by C# into every use at compile time. Several integer constants are exact multiples of 4096,
 * which is 1 << FIXED_POINT_PRECISION.
 */
using UnityEngine;

public class Statics
{
	/// <summary>
	/// Being const, DEBUG and the other const values are inlined where used, so code compiled in
	/// another assembly keeps the old value until it is rebuilt.
	/// </summary>
	public const bool DEBUG = true;
	/// <summary>
	/// No initializer, so it starts as false.
	/// </summary>
	public static bool USE_OPPONENT_THINKING;
	public static bool USE_REALISTIC_BALLS_ANIMATION = true;
	/// <summary>
	/// Unlike the const values, these statics can be reassigned while running;
	/// TOURNAMENTS_COUNTDOWNTIME is 180, three times this value.
	/// </summary>
	public static int COUNTDOWNTIME = 60;
	public static bool USE_LONG_IN_ARITHMETIC_EXPRESSIONS = true;
	public static bool USE_CAREER_INTRO = true;
	public static bool USE_REALISTIC_CUE = true;
	public static int IMAGE_SCALE_RELATIVE_TO_PHYSICS = 1;
	public static bool USE_AIM_LINE_WITH_COLLISIONS = true;	
	public static int TOURNAMENTS_COUNTDOWNTIME = 180;
	public static bool USE_ALL_EIGHT_BALL_COLORS = true;
	public static bool USE_BALLS_ANIMATION = true;
	
	public static float FINE_TUNE_DELTA = 0.0025f;

	/**影响游戏*/
	public static int DEF_CUE_POWER = 450; 
	/// <summary>
	/// Same default as DEF_CUE_POWER; DEF_CUE_LINE is lower at 40.
	/// </summary>
	public static int DEF_CUE_SPIN = 450;
	public static int DEF_CUE_LINE = 40;
	
	//键值对***/
	//关于砖石的key 无论是在GameData还是在playerprefs中搜寻
	public static string UME_DIAMOND = "ume_diamond";
	//关于金币的key
	public static string UME_COIN = "ume_coin";
	//游戏当前球杆
	public static string UME_CUE = "ume_cue";
	//台子
	public static string UME_TABLE = "ume_table";
	//游戏当前英雄
	public static string UME_HERO = "ume_hero";  
	//游戏当前道具
	public static string UME_ITEM = "ume_item";
	//游戏当前角色道具力量
	public static string UME_ITEM_POWR = "ume_item_power";  
	//游戏当前角色道具旋转
	public static string UME_ITEM_SPIN = "ume_item_spin";
	//游戏当前角色道具延长线
	public static string UME_ITEM_LINE = "ume_item_line"; 
	
	public const int HEART_TIME = 10;
	/// <summary>
	/// Sixteen constants, BALL_INDEX_0 to BALL_INDEX_15, each equal to its own suffix, so
	/// BALL_INDEX_n is n and they cover indices 0 to 15.
	/// </summary>
	public const int BALL_INDEX_0 = 0;
	public const int BALL_INDEX_1 = 1;
	public const int BALL_INDEX_2 = 2;
	public const int BALL_INDEX_3 = 3;
	public const int BALL_INDEX_4 = 4;
	public const int BALL_INDEX_5 = 5;
	public const int BALL_INDEX_6 = 6;
	public const int BALL_INDEX_7 = 7;
	public const int BALL_INDEX_8 = 8;
	public const int BALL_INDEX_9 = 9;
	public const int BALL_INDEX_10 = 10;
	public const int BALL_INDEX_11 = 11;
	public const int BALL_INDEX_12 = 12;
	public const int BALL_INDEX_13 = 13;
	public const int BALL_INDEX_14 = 14;
	public const int BALL_INDEX_15 = 15;
	public const int ITEM_ADD_POWER = 50000;
	public const int MAX_SPIN = 6;
	public const int SPIN_SIDE_MULTIPLIER = 800;
	/// <summary>
	/// At -1 it stays apart from MOVE_TO_BAR (2) and RETURN_TO_TABLE (4).
	/// </summary>
	public const int POCKET_ANIMATION_NONE = -1;
	public const int POCKET_ANIMATION_MOVE_TO_BAR = 2;
	public const int POCKET_ANIMATION_RETURN_TO_TABLE = 4;
	/// <summary>
	/// 57344 is 14 × 4096, where 14 is half of BALL_DIAMETER (28).
	/// </summary>
	public const int RADIUS = 57344;
	public const int BALL_SPINE_ROTATE_RATIO = 20;
	/// <summary>
	/// 81920 is 20 × 4096.
	/// </summary>
	public const int MASS = 81920;
	public const int POCKET_ANIMATION_COUNTER_LIMIT = 3;
	public const int POCKET_ANIMATION_COUNTER_PRE_LIMIT = 4;
	public const int POCKET_ANIMATION_FRAMES_NUMBER = 2;
	/// <summary>
	/// The TYPE_ codes are all distinct, from 3 to 26 with gaps, so a new type needs a value none
	/// of them uses.
	/// </summary>
	public const int TYPE_RED_TRICK_SHOT_BALL = 3;
	public const int TYPE_DOT_MARKED_BALL = 4;
	public const int TYPE_YELLOW_TRICK_SHOT_BALL = 5;
	public const int TYPE_LINE_MARKED_BALL = 6;
	public const int TYPE_POCKET = 8;
	public const int TYPE_WALL = 10;
	public const int TYPE_BOUNCER = 14;
	public const int TYPE_SPILLING = 18;
	public const int TYPE_WHEEL = 20;
	public const int TYPE_HOLE = 24;
	public const int TYPE_HOLE_DIAGONAL = 25;
	public const int TYPE_FAN = 26;
	public const int BALL_COLLIDE_WALL_DECAY_BASE = 100;
	public const int BALL_COLLIDE_WALL_DECAY = 60;
	public const int BALL_COLLIDE_BALL_DECAY = 90;
	public const int BALL_SIDE_DECAY = 1;
	public const int BALL_SPIN_DELTA = 400;
	public const int BALL_SPINFORWARD_DELTA = 35;
	public const int BALL_SLIDE_ROLL_DELTA = 1600;
	public const int BALL_SIDE_MUL = 30;
	public const int BALL_SPIN_MUL = 80;
	public const int BALL_COLLISION_MONVEMENT_MUL = 10;
	public const int AIM_MOVEMENT_MULTIPLIER = 160;
	public const int AIM_NUMBER_OF_ITERATIONS = 50;
	public const int DIFFICULTY_MULTIPLIER = 30;
	/// <summary>
	/// 0.004166667 is about 1/240, which equals 2 / SCREEN_HEIGHT.
	/// </summary>
	public const float SCREEN_SCALE = 0.004166667f;
	public const int SCREEN_HEIGHT = 480;
	public const int SCREEN_WIDTH = 800;
	public const int POCKET_BAR_WIDTH = 30;
	/// <summary>
	/// Negative, unlike POCKET_BAR_WIDTH.
	/// </summary>
	public const int POCKET_BAR_HEIGHT = -200;
	public const bool USE_NETWORK = true;
	public const int AI_THINK_TIME = 2;
	public const bool USE_VIBRA = false;
	public const int BALL_DIAMETER = 28;
	public const int POCKET_RADIUS = 10;
	/// <summary>
	/// 1 &lt;&lt; 12 is 4096, the factor shared by RADIUS, MASS and MAX_HIT_STRENGTH.
	/// </summary>
	public const int FIXED_POINT_PRECISION = 12;
	/// <summary>
	/// 106496 is 26 × 4096.
	/// </summary>
	public const int MAX_HIT_STRENGTH = 106496;
	public const int HIT_POWER_INCREASE = 100;
	/// <summary>
	/// Each friction value is 4096 plus a small step: FRICTION adds 32, MARBLE_FRICTION the least
	/// at 16 and RUBBER_FRICTION the most at 176, while steel and wood share 4192.
	/// </summary>
	public const int FRICTION = 4128;
	public const int ICE_FRICTION = 4160;
	public const int GRASS_FRICTION = 4224;
	public const int STEEL_FRICTION = 4192;
	public const int WOOD_FRICTION = 4192;
	public const int RUBBER_FRICTION = 4272;
	public const int MARBLE_FRICTION = 4112;
	public const int ELLIPSE_CENTER_DEFLECTION = 6;
	public const int CUE_LENGTH = 130;
	public const int AIM_LINE_LENGTH = 30;
	public const bool USE_BOUNCER = true;
	public const bool USE_SPILLING = true;
	public const bool USE_WHEEL = true;
	public const bool USE_HOLE = true;
	public const bool USE_FAN = true;
	public const int BOUNCER_RADIUS = 36;
	public const int BOUNCER_SPEED_INCREASE = 5;
	public const int SPILLING_RADIUS = 11;
	public const int SPILLING_SPEED_COEFICIENT = 92;
	public const int WHEEL_RADIUS = 19;
	public const int WHEEL_SPEED_COEFICIENT = 40;
	public const int HOLE_RADIUS = 25;
	public const int HOLE_SPEED_COEFICIENT = 30;
	/// <summary>
	/// Extra radius per hole shape; the ellipse values are negative (-1 and -5) and the X shape
	/// adds 0.
	/// </summary>
	public const int HOLE_STANDARD_DIAGONAL_ADDITIONAL_RADIUS = 2;
	public const int HOLE_SQUARE_ADDITIONAL_RADIUS = 6;
	public const int HOLE_ROUND_ADDITIONAL_RADIUS = 1;
	public const int HOLE_ELLIPSE_ADDITIONAL_RADIUS = -1;
	public const int HOLE_ELLIPSE_DIAGONAL_ADDITIONAL_RADIUS = -5;
	public const int HOLE_L_ADDITIONAL_RADIUS = 3;
	public const int HOLE_X_ADDITIONAL_RADIUS = 0;
	public const int FAN_RADIUS = 40;
	public const int FAN_SPEED_COEFICIENT = 15;
	public const int SPIN_BALL_RADIUS = 160;
	public const bool USE_POCKETED_BALL_ANIMATION = true;
	public const bool USE_POCKET_BAR = true;
	public const bool USE_TRICKSHOTS = true;
	public const bool USE_EARTHQUAKE = true;
	public const bool USE_ICE_TABLE_LOCATION = true;
	public const bool USE_SQUARE_TABLE_LOCATION = true;
	public const bool USE_ROUND_TABLE_LOCATION = true;
	public const bool USE_ELLIPSE_TABLE_LOCATION = true;
	public const bool USE_L_TABLE_LOCATION = true;
	public const bool USE_X_TABLE_LOCATION = true;
	public const bool USE_DIAMOND_TABLE_LOCATION = true;
	public const int DOT_MARKED_BALL_NUMBER_OF_FRAMES = 26;
	public const int CUE_DEFLECTION_MULTIPLIER = 5;
	public const int LINE_MARK_WIGHT = 4;
	/// <summary>
	/// Separate from BALL_DIAMETER (28); changing one leaves the other as it is.
	/// </summary>
	public const int BALL_DIAMETER_UNITY = 30;
	public const int LINE_MARKED_BALL_NUMBER_OF_FRAMES = 20;

}
