/*
 * Holds the chart, the paging buttons and the page label for the stereopsis history, and hands
 * itself to the shared StereopsisImproveController. Since Awake precedes OnEnable, every enable,
 * including the first, has the controller request page 1 again.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI; // Required when using UI elements.

using XCharts;

public class StereopsisImproveView : BaseView
{
	[HideInInspector]
	public LineChart LineChart = null;
	[HideInInspector]
	public Button previousButton;
	[HideInInspector]
	public Text pageText;
	[HideInInspector]
	public Button nextButton;

	private StereopsisImproveController stereopsisImproveController;

	void Awake ()
	{
		InitUI ();
		stereopsisImproveController = StereopsisImproveController.Instance;
		stereopsisImproveController.InitWithView (this);
	}

	void InitUI ()
	{
		// These child paths must match the prefab, or GetComponent is called on a missing object.
		LineChart = transform.Find ("LineChart").GetComponent<LineChart> ();
		previousButton = transform.Find ("Paging/PreviousPageButton").GetComponent<Button> ();
		pageText = transform.Find ("Paging/Text").GetComponent<Text> ();
		nextButton = transform.Find ("Paging/NextPageButton").GetComponent<Button> ();
    }

    void OnEnable()
    {
        stereopsisImproveController?.OnEnable();
    }
}
