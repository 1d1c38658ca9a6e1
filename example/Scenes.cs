// The host's part: each scene as the game's scene file would hold it (objects, components, field values).
// Scene order: TextController, RingGameController, BalloonController, DressController, InputController4,
// EndController, and back to TextController.
using System.Linq;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// Each entry builds one scene after Engine.Frame has removed the old scene's objects. The key is
/// the name passed to Application.LoadLevel. Objects are made in this order, and every frame visits
/// their behaviours in the same order.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Entries are set through the indexer, so calling this again, as Program.Load does on every
    /// load, replaces them instead of throwing.
    /// </summary>
    public static void Register()
    {
        Engine.scenes["LoadingScene"] = () => Make("Loading").AddComponent<Loading>();
        Engine.scenes["TextController"] = () =>
        {
            MainCamera();
            Sound(Make("BGM"), "bgm");
            // The nextScene fields chain the scenes into one loop. A name missing from this table
            // only logs an error when it is loaded.
            Make("TextController").AddComponent<TextController>().nextScene = "RingGameController";
        };
        Engine.scenes["InputController"] = () =>
        {
            MainCamera();
            Make("InputController").AddComponent<InputController>().mover = Sprite("mover", 0, 0);
        };
        Engine.scenes["InputController2"] = () =>
        {
            MainCamera();
            var next = Make("nextGame");
            var fill = Make("fill", 0, -2, next);
            // This is a plain Renderer, not a SpriteRenderer, so the host prints its material's
            // _Fill value, which reads 0 until something sets it.
            fill.AddComponent<Renderer>();
            var game3 = next.AddComponent<InputController3>();
            game3.mover = fill;
            var game = Controller<InputController2>("InputController2", "error", "correct");
            (game.progressBar, game.range, game.mover) = Bar(false);
            game.nextGame = next;
            game3.progressBar = game.progressBar;
            // The object is deactivated only after all fields are set. While it is inactive,
            // neither its behaviour nor its child fill gets Awake or Update, and GameObject.Find
            // skips both.
            next.SetActive(false);
        };
        Engine.scenes["InputController4"] = () =>
        {
            MainCamera();
            var game = Controller<InputController4>("InputController4", "error", "correct", "pass");
            (game.progressBar, game.range, game.mover) = Bar(true);
            game.nextScene = "EndController";
        };
        Engine.scenes["BalloonController"] = () =>
        {
            MainCamera();
            var game = Controller<BalloonController>("BalloonController", "pump", "correct");
            (game.progressBar, game.range, game.mover) = Bar(false, -4);
            game.balloonArray = Row("balloon", 0);
            game.bubbleArray = Row("bubble", -1);
            // Bubbles start at a tenth of full scale, so their bounds are 0.1 by 0.1 until
            // something grows them.
            foreach (var bubble in game.bubbleArray) bubble.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
            game.explosionArray = Row("explosion", 0);
            foreach (var explosion in game.explosionArray)
            {
                explosion.AddComponent<Animator>();
                Sound(explosion, "explosion");
            }
            game.levelpass = new AudioClip { name = "levelpass" };
            game.nextScene = "DressController";
        };
        Engine.scenes["DressController"] = () =>
        {
            MainCamera();
            var body = Body();
            var game = Controller<DressController>("DressController", "error", "correct", "pass");
            game.body = body;
            // Each dress starts at (4.55, 15). The camera sits at the origin with orthographicSize
            // 5, so it shows y from -5 to 5, and all four dresses begin out of view above it.
            game.dressArray = Enumerable.Range(0, 4).Select(i => Sprite("dress" + i, 4.55f, 15)).ToArray();
            game.nextScene = "InputController4";
        };
        Engine.scenes["RingGameController"] = () =>
        {
            MainCamera();
            var body = Body();
            var game = Controller<RingGameController>("RingGameController", "error", "correct", "pass");
            game.body = body;
            game.mover = Sprite("hand", 0, -3, body);
            game.nextScene = "BalloonController";
            // the intro animation ends one second in, and its event starts the game
            DOTween.Sequence().AppendInterval(1).AppendCallback(game.StartInput);
        };
        Engine.scenes["EndController"] = () =>
        {
            MainCamera();
            var game = Make("EndController").AddComponent<EndController>();
            game.sliceArray = Enumerable.Range(0, 4).Select(i => Sprite("slice" + i, i * 2 - 3, 0)).ToArray();
            game.heartPrefab = Sprite("heart", 0, 0);
            // Taken out of the list, it gets no Awake, Start or Update and is not printed by the
            // host. Object.Instantiate can still clone it into the scene.
            Engine.objects.Remove(game.heartPrefab); // a prefab: an asset, not in the scene
            game.nextScene = "TextController";
        };
        Engine.scenes["Basics"] = () =>
        {
            var basics = Make("Basics").AddComponent<Basics>();
            basics.cubeA = Make("cubeA", -3, 0).transform;
            basics.cubeB = Make("cubeB", 3, 0).transform;
        };
        Engine.scenes["Sequences"] = () => Make("Sequences").AddComponent<Sequences>().target = Make("target").transform;
        Engine.scenes["SampleProgressSprite"] = () =>
        {
            var sprite = Make("progressSprite");
            sprite.AddComponent<Renderer>().material.SetFloat("_Fill", 0);
            sprite.AddComponent<SampleProgressSprite>();
        };
        Engine.scenes["PlayMovie"] = () =>
        {
            var movie = Make("movie");
            movie.AddComponent<Renderer>();
            // duration is counted in game time, so isPlaying turns false two seconds after Play.
            movie.AddComponent<PlayMovie>().movTexture = new MovieTexture { name = "intro", duration = 2 };
        };
    }

    static GameObject Make(string name, float x = 0, float y = 0, GameObject parent = null)
    {
        var o = new GameObject(name);
        // A null parent leaves the object at the root, where localPosition is also its world
        // position.
        o.transform.parent = parent?.transform;
        o.transform.localPosition = new Vector3(x, y, 0);
        return o;
    }

    static GameObject Sprite(string name, float x, float y, GameObject parent = null, float width = 1, float height = 1)
    {
        var o = Make(name, x, y, parent);
        // Renderer.bounds scales this size by localScale, so an 8 by 1 bar at scale 1 spans x from
        // -4 to 4 around its position.
        o.AddComponent<SpriteRenderer>().size = new Vector2(width, height);
        return o;
    }

    static void Sound(GameObject o, string clip) => o.AddComponent<AudioSource>().clip = new AudioClip { name = clip };

    // Every game scene's camera, with the white mask that scene changes fade.
    static void MainCamera()
    {
        var camera = Make("Main Camera");
        // localPosition is a plain field of this Transform, so setting z alone changes the camera.
        // ScreenToWorldPoint adds this z to the screen point's z.
        camera.transform.localPosition.z = -10;
        camera.AddComponent<Camera>();
        camera.AddComponent<CameraController>();
        // At 1280 by 720 with orthographicSize 5, the view is about 17.8 by 10 units, so a 20 by
        // 12 mask that is a child of the camera covers all of it.
        Sprite("whitemask", 0, 0, camera, 20, 12);
    }

    /// <summary>
    /// The sounds become AudioSources on the controller's object in the order listed, which is the
    /// order GetComponents returns them. The controller itself is added after them.
    /// </summary>
    static T Controller<T>(string name, params string[] sounds) where T : MonoBehaviour
    {
        var o = Make(name);
        foreach (var clip in sounds) Sound(o, clip);
        return o.AddComponent<T>();
    }

    // A bar 8 long, across or upright, its range (1.6 long, 2 from the centre) and a mover.
    static (GameObject bar, GameObject range, GameObject mover) Bar(bool upright, float y = 0) => (
        Sprite("progressBar", 0, y, null, upright ? 1 : 8, upright ? 8 : 1),
        upright ? Sprite("range", 0, 2, null, 1, 1.6f) : Sprite("range", 2, y, null, 1.6f, 1),
        Sprite("mover", 0, y, null, 0.5f, 0.5f));

    /// <summary>
    /// Four copies, 3 apart: i from 0 to 3 gives x of -4.5, -1.5, 1.5 and 4.5, named name0 to
    /// name3.
    /// </summary>
    static GameObject[] Row(string name, float y) =>
        Enumerable.Range(0, 4).Select(i => Sprite(name + i, i * 3 - 4.5f, y)).ToArray();

    // A body with one face for each Const.FaceType, in that order.
    static GameObject Body()
    {
        var body = Make("body");
        // Enum.GetNames gives the names in the order of their underlying values. Every face is a
        // child at (0, 1), so all faces overlap in one spot.
        body.AddComponent<BodyController>().faceArray = System.Enum.GetNames(typeof(Const.FaceType)).Select(face => Sprite(face, 0, 1, body)).ToArray();
        return body;
    }
}
