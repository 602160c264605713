using UnityEngine;

/// <summary>
/// Contract for an unlockable that receives an achievements object and a host MonoBehaviour, is
/// told of scores and reports whether it was achieved.
/// </summary>
public interface IUnlockable
{
    void SetSocial(Achievements social);
    void SetMonoBehavior(MonoBehaviour mb);
    void DidScore();
    bool WasAchieved();
}
