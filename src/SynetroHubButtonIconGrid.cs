using VelviNia.CrossPromotion.Configuration;
using Instantiator;
using UnityEngine;

#if SYNETRO_MODULE_SYNETRO_HUB_ICON
public class SynetroHubButtonIconGrid : MonoBehaviour
{
    [SerializeField] private UIAdvancedFlowLayout layout;
    [SerializeField] private GameObject iconPrefab;

    [SerializeProperty]
    public UIAdvancedFlowLayout.HorizontalFlowAlignment HorizontalAlignment { get; set; }
    
    [SerializeProperty]
    public UIAdvancedFlowLayout.VerticalFlowAlignment VerticalAlignment { get; set; }

    [SerializeProperty]
    public float HorizontalSpacing { get; set; }
    
    [SerializeProperty]
    public float VertialSpacing { get; set; }

    public void InitializeGrid(CrossPromotionManagerBase crossPromotionManagerBase)
    {
        layout.HorizontalAlignment = this.HorizontalAlignment;
        layout.VerticalAlignment = VerticalAlignment;
        layout.HorizontalSpacing = HorizontalSpacing;
        layout.VertialSpacing = VertialSpacing;

        var crossPromotions = crossPromotionManagerBase.GetActiveCrossPromotions();
        for (var index = 0; index < crossPromotions.Count; index++)
        {
            var crossPromotion = crossPromotions[index];
            IconResource iconResource = crossPromotionManagerBase.FindIconResource(crossPromotion.SchemeURLGoogle);

            if (iconResource == null)
            {
                continue;
            }
        
            GameObject gameObject = Instantiate(iconPrefab);
            gameObject.transform.SetParent(layout.transform, false);
            
            var uiBytesQuad = gameObject.GetComponent<UIBytesQuad>();
            uiBytesQuad.TextureResource = iconResource.path;
            gameObject.name = crossPromotion.Priority + ". " + crossPromotion.ID;
            UIExtensions.SetLayerRecursively(gameObject.gameObject, this.gameObject.layer);
        }
    }
}
#endif
