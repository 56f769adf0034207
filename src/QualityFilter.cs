/*
 * Destroys its GameObject in Awake when the current quality from QualityDetection falls outside
 * MinQuality to MaxQuality, both ends inclusive; FitMaxAllowedQuality checks only the lower bound
 * against a given ceiling.
 */
using UnityEngine;

public class QualityFilter : MonoBehaviour {
    public Quality MinQuality;
    public Quality MaxQuality = Quality.VeryHigh;

    void Awake() {
        CheckFilter();
    }

    public void CheckFilter() {
        Quality currentQuality = QualityDetection.GetQualityLevel();
        if (!FitQuality(currentQuality)) {
            Destroy(gameObject);
        }
    }
    public bool FitQuality(Quality current) {
        return current >= MinQuality && current <= MaxQuality;
    }
    public bool FitMaxAllowedQuality(Quality maxQuality) {
        return MinQuality <= maxQuality;
    }
}
