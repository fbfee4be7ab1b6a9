/*
 * Sets the Text component on this GameObject to the localized "Promotion.Info" message once, at
 * Start; a Text component must be present on the object.
 */
namespace Assets.Scripts.Promotion.Components
{
    using Common.Services;

    using UnityEngine;
    using UnityEngine.UI;

    public class PromotionMessageComponent : MonoBehaviour
    {
        private Text targetText;

        public void Start()
        {
            this.targetText = GetComponent<Text>();
            this.targetText.text = LocalizationService.GetLocalizedText("Promotion.Info");
        }
    }
}
