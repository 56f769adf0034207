/*
 * Shows or hides its GameObject by the current quality instead of destroying it, so CheckFilter
 * can run again later. It stays in QualityDetection.QualityFilterLosslessList from Awake until
 * OnDestroy, and deactivation does not remove it from the list.
 */
using UnityEngine;

public class QualityFilterLossless : MonoBehaviour {
    public Quality MinQuality;
    public Quality MaxQuality = Quality.VeryHigh;

    void Awake() {
        QualityDetection.QualityFilterLosslessList.Add(this);
        CheckFilter();
    }

    void OnDestroy() {
        QualityDetection.QualityFilterLosslessList.Remove(this);
    }

    public void CheckFilter() {
        Quality currentQuality = QualityDetection.GetQualityLevel();
        bool requiredActive = FitQuality(currentQuality);
        if (gameObject.activeSelf != requiredActive) {
            gameObject.SetActive(requiredActive);
        }
    }
    public bool FitQuality(Quality current) {
        return current >= MinQuality && current <= MaxQuality;
    }
    public bool FitMaxAllowedQuality(Quality maxQuality) {
        return MinQuality <= maxQuality;
    }
}
