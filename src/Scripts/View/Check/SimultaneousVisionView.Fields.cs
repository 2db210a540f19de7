/*
 * Holds the scene references of SimultaneousVisionView, which InitUI in the other part of the
 * class fills by path lookup. HideInInspector keeps these public fields out of the Inspector, so
 * they are not assigned in the editor.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class SimultaneousVisionView
{
	[HideInInspector] public Button backButton;
	[HideInInspector] public Button twoButton;
	[HideInInspector] public Button threeButton;
	[HideInInspector] public Button fourButton;
	[HideInInspector] public Button fiveButton;
	[HideInInspector] public Transform stepTwoTransform;
	[HideInInspector] public Button closeButton;
	[HideInInspector] public Transform radioChoiceTransform;
	[HideInInspector] public Toggle leftToggle;
	[HideInInspector] public Toggle rightToggle;
	[HideInInspector] public Toggle upToggle;
	[HideInInspector] public Toggle downToggle;
	[HideInInspector] public Button confirmButton;
	[HideInInspector] public Transform resultTransform;
	[HideInInspector] public Text resultText;
	[HideInInspector] public Button finishButton;
	[HideInInspector] public Button nextButton;
	[HideInInspector] public Image Bg;
	/// <summary>
	/// These two hold child Images inside LeftToggle and RightToggle, not the Toggle components
	/// themselves.
	/// </summary>
	[HideInInspector] public Image leftCheckmark;
	[HideInInspector] public Image rightToggleBackground;
}
