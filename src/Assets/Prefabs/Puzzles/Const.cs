/*
 * Gathers game-wide enums, static tuning values and color tables, plus helpers shared across
 * scenes. slowDown and speedUp tween Time.timeScale and share slowCount and slowTween, so a
 * slow-down lifts only once each slowDown has a matching speedUp. pauseSlow pauses or resumes
 * every DOTween tween. loadNextScene fades the camera's white mask, stores the target name and
 * switches to LoadingScene. tangentPoint returns either point where a line through a given point
 * touches a circle.
 */
using UnityEngine;
using DG.Tweening;

public class Const
{

		public enum GameState
		{
				gsGame,
				gsPuzzle,
				gsPause,
				gsTransition
		}

		public enum DestinationType
		{
				dtNone,
				dtRecharge,
				dtMainFish,
				dtGroup,
				dtHelloFlower,
				dtPreFlower,
				dtFlower,
				dtSmallFish,
				dtPatrol,
				dtStop,
				dtDead,
				dtSayHello,
				dtRunAway,
				dtLost,
				dtMoveTo,
				dtRush
		}

		public enum PuzzleType
		{
				flowerPuzzle,
				treePuzzle,
				brokenPuzzle,
				talkPuzzle
		}


		/// <summary>
		/// These values are cast to int to index BodyController.faceArray, so their order must
		/// match that array.
		/// </summary>
		public enum FaceType{
				ftNormal,
				ftHappy,
				ftMove,
				ftSpeak,
				ftEn,
				ftHard
		}


		/// <summary>
		/// The time-scale tween currently running, killed before another one replaces it.
		/// </summary>
		static Tween slowTween;
		public static bool supportTwoPlayer = false;

		public static bool collectLanguages = true;
		public static bool isDemo = false;
		public static int unlockLevel = -1;

		public static Vector2 shadowOffset = new Vector2(0.5f, -0.5f);
		public static float flowerSensor = 2;
		public static float smallFishSensor = 2;
		public static float smallFishFollow = 3;
		public static float smallFishBreak = 20;
		public static float blackFishSensor = 3;
		public static float hintDistance = 1;
		public static float zoomDelay = 1.5f;
		public static float deadDelay = 10f;
		public static bool canBlossomFlower = true;
		public static string nextSceneName = string.Empty;
		public static int slowCount = 0;
		public static float cameraFollowSpeed = 5f;
		public static bool isSaveLoaded = false;
		public static int playerCount = 1;



		/// <summary>
		/// Channel values are divided by 255 to map 0 to 255 into Unity's 0 to 1 color range.
		/// </summary>
		public static Color[] FishColor = new Color[] {
			new Color(252f / 255f, 106f / 255f, 55f / 255f), //ff 6a 37
			new Color(0 / 255f, 0 / 255f, 0 / 255f), //00 00 00
			new Color(82f / 255f, 130f / 255f, 251 / 255f), //52 82 fb
			new Color(0 / 255f, 255 / 255f, 138 / 255f), // 00 ff 8a
			new Color(246 / 255f, 142/ 255f, 142 / 255f), //f6 8e 8e
			new Color(247 / 255f, 84/ 255f, 161/ 255f), // F7 54 A1
			new Color(0/ 255f, 255/ 255f,240/ 255f), // 00 ff f0
			new Color(255/ 255f,255/ 255f,255/ 255f), // FF FF FF
			new Color(247/ 255f, 246/ 255f, 84/ 255f) // f7 f6 54

		};
		public static Color[] LevelColor = new Color[] {
			new Color(48f / 255f, 170 / 255f, 211 / 255f), //30aad3
			new Color(48f / 255f, 170 / 255f, 211 / 255f), //30aad3
			new Color(39f / 255f, 159/ 255f, 219/ 255f), 
			new Color(39f / 255f, 215/ 255f, 214/ 255f), 
			new Color(17f / 255f, 31 / 255f, 31 / 255f), //111f1f
			new Color(37f / 255f, 60/ 255f, 50/ 255f), // 253c32
			new Color(50f / 255f, 50/ 255f, 50/ 255f), 
			new Color(0f / 255f, 0/ 255f, 0/ 255f),
			new Color(48f / 255f, 170/ 255f, 211/ 255f),// 30aad3
			new Color(17f / 255f, 31/ 255f, 31/ 255f),// 111f1f
			
		};
		public static Color[] ShadowColor = new Color[] {
			new Color(48f / 255f, 127 / 255f, 197 / 255f), //307fc5
			new Color(48f / 255f, 127 / 255f, 197 / 255f), //307fc5
			new Color(48f / 255f, 127 / 255f, 197 / 255f), 
			new Color(33f / 255f, 179 / 255f, 203 / 255f), 
			new Color(7f / 255f, 21 / 255f, 22 / 255f), //071516
			new Color(24 / 255f, 32/ 255f, 24/ 255f), // 182018
			new Color(38 / 255f, 38/ 255f, 38/ 255f), 
			new Color(10 / 255f, 15/ 255f, 20/ 255f),
			new Color(48f / 255f, 127 / 255f, 197 / 255f), // 307fc5
			new Color(7f / 255f, 21 / 255f, 22 / 255f), // 071516

		};



    
		public static GameState gameState = GameState.gsGame;

		/// <summary>
		/// Both candidates lie on the circle at the touch points of the two lines from xy. For
		/// example, xy (0,0), center (2,0) and radius 1 give a = π/6, with tangent points (1.5,
		/// -0.866) and (1.5, 0.866). If xy lies inside the circle, radius/d exceeds 1 and Asin
		/// yields NaN.
		/// </summary>
		public static Vector2 tangentPoint(Vector2 xy, Vector2 center, float radius, int direction)
		{
				float px = center.x - xy.x;
				float py = center.y - xy.y;
				float tmpAngle = Mathf.Atan2(py,px);
				float d = Mathf.Sqrt(px*px + py*py);
				float a = Mathf.Asin(radius/d);
				float o = tmpAngle - a;
				float q = o - Mathf.PI /2;
        

				float tanx = center.x + radius*Mathf.Cos(q);
				float tany = center.y + radius*Mathf.Sin(q);
        
				float n = Mathf.PI/2 - tmpAngle - a;
     
				float l = -n;
				float tanx2 = center.x - radius*Mathf.Cos(l);
				float tany2 = center.y - radius*Mathf.Sin(l);
            
				// Even directions, including 0 and negative evens, pick the second point, and odd
				// ones pick the first.
				if ((direction % 2) == 0) {
						return new Vector2(tanx2, tany2);
				}
				return new Vector2(tanx, tany);
		}

		public static void pauseSlow(bool isPause)
		{
				if (isPause) {
						DOTween.PauseAll();
				} else {
						DOTween.PlayAll();
				}

		}

		/// <summary>
		/// Each call raises slowCount, and a later call replaces the running tween. The tween runs
		/// on unscaled time (SetUpdate(true)), so it keeps advancing even as timeScale drops.
		/// fixedDeltaTime is scaled with timeScale to keep physics steps in proportion.
		/// </summary>
		public static void slowDown(float duration, float speed, bool showMask = true)
		{
				slowCount++;
				if (slowCount > 1) {
						slowTween.Kill();
				}
				slowTween = DOTween.To(() => Time.timeScale, x => {
						Time.timeScale = x;
						Time.fixedDeltaTime = 1f / 60f * x;
				}, speed, duration).SetEase(Ease.InOutSine).SetUpdate(true);
		}

		/// <summary>
		/// Only the call that brings slowCount to zero or below starts the restore tween, and the
		/// count is then clamped to 0.
		/// </summary>
		public static void speedUp(float duration, float speed)
		{
				slowCount--;
				if (slowCount <= 0) {
						slowTween.Kill();
						slowTween = DOTween.To(() => Time.timeScale, x => {
								Time.timeScale = x;
								Time.fixedDeltaTime = 1f / 60f * x;
						}, speed, duration).SetEase(Ease.InOutSine).SetUpdate(true);
						slowCount = 0;			
				}
		}


		/// <summary>
		/// timeScale is reset to 1 and the sequence runs on unscaled time, so the fade plays at
		/// normal speed. Without the mask object, the load happens with no fade.
		/// </summary>
		public static void loadNextScene(string nextSceneName, bool isBlur = true)
		{
				Time.timeScale = 1;
				Sequence seq = DOTween.Sequence().SetUpdate(true);
				if (GameObject.Find ("Main Camera/whitemask")) {
						SpriteRenderer mask = GameObject.Find ("Main Camera/whitemask").GetComponent<SpriteRenderer> ();

						seq.AppendCallback (delegate {

						});
						
						
						seq.Append (DOTween.ToAlpha (() => mask.color, x => mask.color = x, 1, 1.0f));
				}
				seq.AppendCallback(delegate() {
						
						// The requested name is kept in the static nextSceneName before
						// LoadingScene replaces the current scene.
						Const.nextSceneName = nextSceneName;
						Application.LoadLevel("LoadingScene");
				});

		}
    



		public static void PadSetVibration(int playerId, int leftMotor, int rightMotor)
		{
		

		}
}
