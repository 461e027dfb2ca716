[System.Serializable]
public class AIRangerCharacterControllerJS : UnityEngine.MonoBehaviour
{
  // Use the Gun controller to holster the gun. 
  
  public WeaponStateController OurWeaponStateController;
  
  /// <summary>
  /// Runs every frame; OurWeaponStateController must be assigned, or each frame throws.
  /// </summary>
  void Update()
  {
    // Holster gun in case it is drawn. Player only needs it.
    if (OurWeaponStateController.gunOn)
      OurWeaponStateController.HolsterGun();
  }

  public void Main () {}
}
