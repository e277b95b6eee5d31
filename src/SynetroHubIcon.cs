using UnityEngine;

#if SYNETRO_MODULE_SYNETRO_HUB_ICON
public class SynetroHubIcon : MonoBehaviour
{
    public UIBytesQuad icon;
    public UILabel label;
    public GameObject badge;
    public UILabel badgeLabel;
}
#endif
