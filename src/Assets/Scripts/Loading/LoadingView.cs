/*
 * Finds the loading animation transforms, binds itself to the shared LoadingController, and
 * forwards its Unity lifecycle calls and coroutine requests to and from it.
 */
using UnityEngine;
using System.Collections;

public class LoadingView : BaseView
{
    [HideInInspector]
    public Transform ringTransform = null;
    [HideInInspector]
    public Transform ballTransform = null;
    [HideInInspector]
    public Transform loadingTransform = null;
    [HideInInspector]
    public Transform[] dotTransforms = null;

    LoadingController loadingController;
    void Awake()
    {
        // InitUI runs first because InitWithView immediately starts the ring animation, which
        // needs ringTransform.
        InitUI();
        loadingController = LoadingController.Instance;
        loadingController.InitWithView(this);
    }

    void InitUI()
    {
        this.ringTransform = this.transform.Find("Background/LoadingAnimRoot/Ring");
        this.ballTransform = this.transform.Find("Background/LoadingAnimRoot/Ball");
        this.loadingTransform = this.transform.Find("Background/LoadingAnimRoot/Loading");
    }

    private void OnEnable()
    {
        // The null-conditional calls skip forwarding whenever the controller has not been
        // assigned.
        loadingController?.OnEnable();
    }
    
    private void Update()
    {
        loadingController?.Update();
    }

    private void OnDisable()
    {
        loadingController?.OnDisable();
    }
    
    public void StartCoroutines(IEnumerator iEnumerator)
    {
        StartCoroutine(iEnumerator);
    }

    public void StopCoroutines(IEnumerator iEnumerator)
    {
        StopCoroutine(iEnumerator);
    }
}
