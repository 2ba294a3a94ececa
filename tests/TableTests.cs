using System.Collections.Generic;
using System.Linq;
using Xunit;

/// <summary>The item tables read as their callers read them.</summary>
public class TableTests
{
    [Fact]
    public void EveryDogOutfitKeyResolvesToADressupItem()
    {
        World.Fresh();
        List<string> missing = new List<string>();
        foreach (MainSceneDogTemplate dog in MainSceneDogTemplate.Dic().Values)
        {
            // P006Dog / MainSceneStateController look these up with DressupTemplate.Tem.
            foreach (string key in new[] { dog.upper, dog.headwear, dog.glasses, dog.shoes, dog.clothes,
                                           dog.lash, dog.facepaint, dog.shadow, dog.allface })
            {
                if (key != string.Empty && DressupTemplate.Tem(key) == null)
                {
                    missing.Add(dog.key + ":" + key);
                }
            }
        }
        Assert.Empty(missing);
    }

    [Fact]
    public void ItemListsColourDiamondAndStoreTablesResolve()
    {
        World.Fresh();
        Dictionary<string, ScrollItemTemplate> items = ScrollItemTemplate.Dic();
        // ScrollContainer.InitItems fills each P004 tab with the templates of that Type.
        foreach (string tab in new[] { "Shape", "Nail", "Texture", "Combination", "Diamond" })
        {
            Assert.Contains(items.Values, t => t.Type == tab);
        }
        // Every item a list shows is put on through DressupTemplate.
        Assert.DoesNotContain(items.Keys, k => DressupTemplate.Tem(k) == null);
        // Dog.SetDressHueByColorItem reads ColorChangeTemplate by the dress key.
        Assert.DoesNotContain(ColorChangeTemplate.Dic().Keys, k => DressupTemplate.Tem(k) == null);
        // P004Scenes.GetRandomFinger reads the diamond's preset by the item key.
        List<string> diamonds = items.Values.Where(t => t.Type == "Diamond").Select(t => t.key).ToList();
        Assert.DoesNotContain(diamonds, k => RandomDiamondTemplate.Tem(k) == null);
        Assert.DoesNotContain(RandomDiamondTemplate.Dic().Keys, k => !diamonds.Contains(k));
        // Store shows "Goods_<type>" through LabelAdapter, and ResetItemState reads each lock type's IapId.
        foreach (Store.StoreType type in System.Enum.GetValues(typeof(Store.StoreType)))
        {
            Assert.NotNull(StringsTemplate.Tem("Goods_" + type));
            Assert.NotNull(StoreTemplate.Tem(type.ToString()));
        }
        Assert.DoesNotContain(items.Values, t => StoreTemplate.Tem(t.LockType) == null);
    }
}
