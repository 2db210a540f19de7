/*
 * Drives a panel with three tabs (vision, blend and stereopsis improvement), each with its own
 * title and content object. InitWithView wires the close button and the toggles, then opens the
 * vision tab. Each toggle change shows one title/content pair and hides the other two. The On*
 * handlers open named dialogs under the view's mainContent through Tool.LoadDialog.
 */
using Amblyopia;
using UnityEngine.Events;

public class TreatmentToImproveController
{
	private TreatmentToImproveView treatmentToImproveView;

	enum ImproveContentType
	{
		VisionImprove,
		BlendImprove,
		StereopsisImprove
	}

	public void InitWithView (BaseView view)
	{
		treatmentToImproveView = view as TreatmentToImproveView;
		InitButtonClick ();
		// The content is set directly first. Setting isOn afterwards may fire the toggle's
		// listener, which shows the same tab again.
		OnToggleValueChanged (ImproveContentType.VisionImprove);
		treatmentToImproveView.VisionImproveToggle.isOn = true;
	}

	public void OnTreatmentEnhance ()
	{
		GlobalController.Instance.OnClickButton ();
		// The path is passed to Tool.LoadDialog as it stands; the dialog is parented under
		// mainContent.
		Tool.LoadDialog ("TreatmentToImprove/TreatmentToImprove", treatmentToImproveView.mainContent);
	}

	public void OnFAQ ()
	{
		GlobalController.Instance.OnClickButton ();
		Tool.LoadDialog ("FAQ/FAQDialog 1", treatmentToImproveView.mainContent);
	}

	public void OnInstructions ()
	{
		GlobalController.Instance.OnClickButton ();
		Tool.LoadDialog ("Instructions/InstructionsDialog 1", treatmentToImproveView.mainContent);
	}

	public void OnCopyright ()
	{
		GlobalController.Instance.OnClickButton ();
		Tool.LoadDialog ("Copyright/CopyrightDialog 1", treatmentToImproveView.mainContent);
	}

	public void OnClose ()
	{
		GlobalController.Instance.OnClickButton ();
		treatmentToImproveView.Hide ();
	}

	private void InitButtonClick ()
	{
		treatmentToImproveView.closeButton.onClick.AddListener (OnClose);
		// The bool argument is ignored, so each handler runs when its toggle turns off as well as
		// on. Whichever change fires last decides the visible tab.
		treatmentToImproveView.VisionImproveToggle.onValueChanged.AddListener (a => { OnToggleValueChanged (ImproveContentType.VisionImprove); });
		treatmentToImproveView.BlendImproveToggle.onValueChanged.AddListener (a => { OnToggleValueChanged (ImproveContentType.BlendImprove); });
		treatmentToImproveView.StereopsisImproveToggle.onValueChanged.AddListener (a => { OnToggleValueChanged (ImproveContentType.StereopsisImprove); });
	}

	private void OnToggleValueChanged (ImproveContentType toggleTarget)
	{
		switch (toggleTarget)
		{
			case ImproveContentType.VisionImprove:
				treatmentToImproveView.VisionImproveTitle.SetActive (true);
				treatmentToImproveView.BlendImproveTitle.SetActive (false);
				treatmentToImproveView.StereopsisImproveTitle.SetActive (false);
				treatmentToImproveView.VisionImproveContent.SetActive (true);
				treatmentToImproveView.BlendImproveContent.SetActive (false);
				treatmentToImproveView.StereopsisImproveContent.SetActive (false);
				break;
			case ImproveContentType.BlendImprove:
				treatmentToImproveView.VisionImproveTitle.SetActive (false);
				treatmentToImproveView.BlendImproveTitle.SetActive (true);
				treatmentToImproveView.StereopsisImproveTitle.SetActive (false);
				treatmentToImproveView.VisionImproveContent.SetActive (false);
				treatmentToImproveView.BlendImproveContent.SetActive (true);
				treatmentToImproveView.StereopsisImproveContent.SetActive (false);
				break;
			case ImproveContentType.StereopsisImprove:
				treatmentToImproveView.VisionImproveTitle.SetActive (false);
				treatmentToImproveView.BlendImproveTitle.SetActive (false);
				treatmentToImproveView.StereopsisImproveTitle.SetActive (true);
				treatmentToImproveView.VisionImproveContent.SetActive (false);
				treatmentToImproveView.BlendImproveContent.SetActive (false);
				treatmentToImproveView.StereopsisImproveContent.SetActive (true);
				break;
		}

		// Runs after every tab switch, including the one made during InitWithView.
		GlobalController.Instance.OnClickButton ();
	}

	private System.Collections.Generic.Dictionary<System.Enum, UnityEngine.GameObject> contentObjects = new System.Collections.Generic.Dictionary<System.Enum, UnityEngine.GameObject> ();

	/// <summary>
	/// Deactivates every GameObject stored as a value in contentObjects; with an empty dictionary
	/// it does nothing.
	/// </summary>
	public void HideAllContentObject ()
	{
		foreach (UnityEngine.GameObject item in contentObjects.Values)
		{
			item.SetActive (false);
		}
	}
}
