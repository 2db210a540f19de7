/*
 * Drives the loading screen as a singleton bound to one LoadingView. When the view is enabled with
 * PreloadSceneName set, it starts an async scene load with activation held back. The scene is
 * either loaded directly or loaded after its asset bundle and that bundle's dependencies. Update,
 * forwarded from the view, releases activation once progress reaches 0.9, and OnDisable passes the
 * ring's current angle to HomeController.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using libx;
using UnityEngine;
using UnityEngine.SceneManagement;
using Debug = UnityEngine.Debug;

public class LoadingController
{
    private static readonly LoadingController SingleInstance = new LoadingController();

    private LoadingController()
    {
    }

    public static LoadingController Instance => SingleInstance;

    private LoadingView loadingView;

    /// <summary>
    /// An empty name means OnEnable starts no load.
    /// </summary>
    public string PreloadSceneName = "";
    /// <summary>
    /// Static and shared, so Update polls whichever load was started last and does nothing while it
    /// is null.
    /// </summary>
    public static AsyncOperation Async;
    /// <summary>
    /// Attached to the completed event of every load this controller starts.
    /// </summary>
    public Action<AsyncOperation> Complete;

    /// <summary>
    /// Chooses between a plain SceneManager load and loading the scene's asset bundles first
    /// through libx.
    /// </summary>
    public bool IsBundleScene = false;  //是否加载assetbundle场景

    public void InitWithView(BaseView view)
    {
        this.loadingView = view as LoadingView;

        DoAnim();
    }

    public void OnEnable()
    {
        if (this.PreloadSceneName != "")
        {
            if (this.IsBundleScene == false)
            {
                Debug.Log("回到首页中-------" + this.IsBundleScene);
                Async = SceneManager.LoadSceneAsync(this.PreloadSceneName);
                // Holding activation makes Unity stop the load at 0.9 progress until Update sets
                // it back to true.
                Async.allowSceneActivation = false;
                Async.completed += this.Complete;
            }
            else
            {
                Debug.Log("回到首页中-------" + this.IsBundleScene);
                // The coroutine runs on the view, because this controller is not a MonoBehaviour.
                singleEnumerator = LoadBundles();
                loadingView.StartCoroutines(singleEnumerator);
            }
        }
    }

    IEnumerator singleEnumerator;

    IEnumerator LoadBundles()
    {
        string assetBundleName;
        // Resolves which bundle holds the scene, waits for it, then waits for each of its child
        // bundles in turn before the scene is requested.
        Assets.GetSearchPath(PreloadSceneName, out assetBundleName);
        yield return  Assets.LoadBundleAsync(assetBundleName);
        var dependListName = Assets.GetChildren(assetBundleName);

        foreach (var dependBundleName in dependListName)
        {
            yield return Assets.LoadBundleAsync(dependBundleName);
        }
        // Drops the last six characters of the name, so a path ending in ".unity" is passed to
        // SceneManager without that extension.
        Async= SceneManager.LoadSceneAsync(PreloadSceneName.Remove(PreloadSceneName.Length - 6));
        Async.allowSceneActivation = false;
        Async.completed += this.Complete;
    }

    public void Update()
    {
        if (Async == null)
            return;
        Debug.Log("Progress:" + Async.progress);
        // With allowSceneActivation false, Unity reports at most 0.9 progress, so reaching 0.9
        // means the scene is ready to activate.
        if (Async.progress >= 0.9f)
        {
            Debug.Log("complete!");
            Async.allowSceneActivation = true;
        }
    }

    public void OnDisable()
    {
        // Stores the ring's z angle so HomeController can carry on from where the spinner stopped.
        HomeController.Instance.RotateAngle = this.loadingView.ringTransform.localEulerAngles.z;
    }

    void DoAnim()
    {
        // Spins the ring a full 360 degrees every 5 seconds at constant speed; FastBeyond360
        // allows the full turn and -1 loops repeats it without end.
        this.loadingView.ringTransform.DORotate(new Vector3(0f, 0f, 360), 5f, RotateMode.FastBeyond360)
            .SetEase(Ease.Linear).SetLoops(-1);
    }
}
