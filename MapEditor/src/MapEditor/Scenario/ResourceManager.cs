/*
 * Loads a fixed set of images from the assembly's MapEditor.ScenarioResource resources and hands
 * them out by number. One lazily created ResourceManager fills two arrays in its private
 * constructor: 63 context images, whose slots 0..32 are named by EImageIndex and the rest only by
 * raw numbers, and five generic images indexed by EGenericImages. GetContextImage and
 * GetGenericImage check the index range and return the stored image or null. Instance or Init
 * creates the shared object on first use, and DeInit drops it so that the next call loads
 * everything again.
 */
#region === Using ===
using System;
using System.Drawing;
using System.Resources;
using System.Reflection;
#endregion

namespace MapEditor.Scenario
{
    #region === EImageIndex Enum ===
    /// <summary>
    /// Each value is the slot in the context image array, so values must stay in 0..32. Wine is 25,
    /// Vegetables is 26 and Candles is 27, even though they are declared in a different order.
    /// </summary>
    public enum EImageIndex
    {
        /// <summary>
        /// Each value is written out explicitly, so moving a declaration never moves a slot, but
        /// changing a number does.
        /// </summary>
        IMAGE_GOLD = 0,
        IMAGE_HONOUR = 1,

        IMAGE_WOOD = 2,
        IMAGE_STONE = 3,
        IMAGE_IRON = 4,
        IMAGE_PITCH = 5,

        IMAGE_WHEAT = 6,
        IMAGE_FLOUR = 7,
        IMAGE_HOPS = 8,
        IMAGE_WOOL = 9,
        IMAGE_APPLES = 10,
        IMAGE_CHEESE = 11,
        IMAGE_MEAT = 12,
        IMAGE_BREAD = 13,
        IMAGE_ALE = 14,

        IMAGE_SPEAR = 15,
        IMAGE_PIKE = 16,
        IMAGE_BOW = 17,
        IMAGE_CROSSBOW = 18,
        IMAGE_SWORD = 19,
        IMAGE_MACE = 20,
        IMAGE_ARMOUR = 21,

        IMAGE_VENISON = 22,
        IMAGE_HONEY = 23,
        IMAGE_CLOTHES = 24,
        IMAGE_WINE = 25,       
        IMAGE_CANDLES = 27,
        IMAGE_VEGETABLES = 26,
        
        IMAGE_GOLD_BIG = 28,
        
        IMAGE_GRANARYGOODS = 29,
        IMAGE_STOCKPILEGOODS = 30,
        IMAGE_ARMOURYGOODS = 31,
        /// <summary>
        /// This is the highest named value. The constructor's raw-numbered slots start right after
        /// it at 33, so a new enum value here would overwrite one of them.
        /// </summary>
        IMAGE_KEEPGOODS = 32,
    };
    #endregion

    #region === ResourceManager Class ===
    /// <summary>
    /// Handles retrieving localised scenario resources.
    /// </summary>
    public class ResourceManager
    {
        #region === 'same' Methods ===
        /// <summary>
        /// Valid indices are 0..62, matching the 63-slot array. Slots 0..32 follow EImageIndex;
        /// 33..62 are only given as raw numbers in the constructor. Out-of-range indices return
        /// null, and so does a slot whose resource is missing.
        /// </summary>
        public System.Drawing.Image GetContextImage(int iContextIndex)
        {
            // For example, index 40 passes both bounds and returns the slot loaded from
            // Image.Archer, while -1 or 63 returns null without touching the array.
            if ((m_pContextImageList != null) && (iContextIndex >= 0) && (iContextIndex <= 62))
            {
                // The stored Image object itself is returned, so every caller shares it. A caller
                // that disposes it leaves a disposed image for later callers.
                return m_pContextImageList[iContextIndex];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Works like GetContextImage, but the index is an EGenericImages value.
        /// </summary>
        public System.Drawing.Image GetGenericImage(EGenericImages eImageIndex)
        {
            // The upper bound is the last enum value plus one, so it moves with the enum only if
            // new values are added after PROFILE_SILHOUETTE_QUESTION.
            if ((m_pGenericImageList != null) && (eImageIndex >= 0) && (eImageIndex < EGenericImages.PROFILE_SILHOUETTE_QUESTION + 1))
            {
                // The enum value is used directly as the array index, so every value that passes
                // the check must be below 5, the array length.
                return m_pGenericImageList[(int)eImageIndex];
            }
            else
            {
                return null;
            }
        }
        #endregion

        #region === Singleton Methods ===
        /// <summary>
        /// Created lazily on first use. There is no locking, so first use is expected from a single
        /// thread.
        /// </summary>
        public static ResourceManager Instance()
        {
            if (sm_pSingleton == null)
            {
                sm_pSingleton = new ResourceManager();
            }
            return sm_pSingleton;
        }

        /// <summary>
        /// Does the same lazy creation as Instance but returns nothing. Calling it first moves the
        /// cost of loading every image to that call. A second call has no effect.
        /// </summary>
        public static void Init()
        {
            if (sm_pSingleton == null)
            {
                sm_pSingleton = new ResourceManager();
            }
        }

        /// <summary>
        /// This class does not implement IDisposable, so only the reference is dropped. A later
        /// Instance() call builds a fresh instance that loads every image again.
        /// </summary>
        public static void DeInit()
        {
            IDisposable pDisposable = sm_pSingleton as IDisposable;
            if (pDisposable != null)
            {
                pDisposable.Dispose();
            }

            // An instance a caller still holds keeps working after this, because its arrays are
            // not cleared.
            sm_pSingleton = null;
        }
        #endregion

        #region === Internal Methods ===
        /// <summary>
        /// Private, so instances come only from Instance and Init. Every image is loaded eagerly
        /// here, and none is loaded later on demand.
        /// </summary>
        private ResourceManager()
        {
            // Images are looked up by name in the MapEditor.ScenarioResource resources of this
            // assembly. GetObject returns null for a missing name, and that null is stored in the
            // slot.
            m_pResources = new System.Resources.ResourceManager("MapEditor.ScenarioResource", Assembly.GetExecutingAssembly());

            // Load the context images

            m_pContextImageList = new Image[63];

            // The cast passes a null from GetObject through unchanged. It throws
            // InvalidCastException if the name exists but holds something other than an Image,
            // which would stop the constructor.
            m_pContextImageList[(int)EImageIndex.IMAGE_GOLD] = (Image)m_pResources.GetObject("Image.Gold");
            m_pContextImageList[(int)EImageIndex.IMAGE_HONOUR] = (Image)m_pResources.GetObject("Image.Honour");

            m_pContextImageList[(int)EImageIndex.IMAGE_WOOD] = (Image)m_pResources.GetObject("Image.Wood");
            m_pContextImageList[(int)EImageIndex.IMAGE_STONE] = (Image)m_pResources.GetObject("Image.Stone");
            m_pContextImageList[(int)EImageIndex.IMAGE_IRON] = (Image)m_pResources.GetObject("Image.Iron");
            m_pContextImageList[(int)EImageIndex.IMAGE_PITCH] = (Image)m_pResources.GetObject("Image.Pitch");

            m_pContextImageList[(int)EImageIndex.IMAGE_WHEAT] =  (Image)m_pResources.GetObject("Image.Wheat");
            m_pContextImageList[(int)EImageIndex.IMAGE_FLOUR] =  (Image)m_pResources.GetObject("Image.Flour");
            m_pContextImageList[(int)EImageIndex.IMAGE_HOPS] =   (Image)m_pResources.GetObject("Image.Hops");
            m_pContextImageList[(int)EImageIndex.IMAGE_WOOL] =   (Image)m_pResources.GetObject("Image.Wool");
            m_pContextImageList[(int)EImageIndex.IMAGE_APPLES] = (Image)m_pResources.GetObject("Image.Apples");
            m_pContextImageList[(int)EImageIndex.IMAGE_CHEESE] = (Image)m_pResources.GetObject("Image.Cheese");
            m_pContextImageList[(int)EImageIndex.IMAGE_MEAT] =   (Image)m_pResources.GetObject("Image.Meat");
            m_pContextImageList[(int)EImageIndex.IMAGE_BREAD] =  (Image)m_pResources.GetObject("Image.Bread");
            m_pContextImageList[(int)EImageIndex.IMAGE_ALE] =    (Image)m_pResources.GetObject("Image.Ale");

            m_pContextImageList[(int)EImageIndex.IMAGE_SPEAR] =    (Image)m_pResources.GetObject("Image.Spear");
            m_pContextImageList[(int)EImageIndex.IMAGE_PIKE] =     (Image)m_pResources.GetObject("Image.Pike");
            m_pContextImageList[(int)EImageIndex.IMAGE_BOW] =      (Image)m_pResources.GetObject("Image.Bow");
            m_pContextImageList[(int)EImageIndex.IMAGE_CROSSBOW] = (Image)m_pResources.GetObject("Image.Crossbow");
            m_pContextImageList[(int)EImageIndex.IMAGE_SWORD] =    (Image)m_pResources.GetObject("Image.Sword");
            m_pContextImageList[(int)EImageIndex.IMAGE_MACE] =     (Image)m_pResources.GetObject("Image.Mace");
            m_pContextImageList[(int)EImageIndex.IMAGE_ARMOUR] =   (Image)m_pResources.GetObject("Image.Armour");

            m_pContextImageList[(int)EImageIndex.IMAGE_VENISON] =   (Image)m_pResources.GetObject("Image.Venison");
            m_pContextImageList[(int)EImageIndex.IMAGE_HONEY] =     (Image)m_pResources.GetObject("Image.Honey");
            m_pContextImageList[(int)EImageIndex.IMAGE_CLOTHES] =   (Image)m_pResources.GetObject("Image.Clothes");
            // Wine, Candles and Vegetables each write their own slot (25, 27 and 26), so the order
            // of these statements does not change the result.
            m_pContextImageList[(int)EImageIndex.IMAGE_WINE] =      (Image)m_pResources.GetObject("Image.Wine");
            m_pContextImageList[(int)EImageIndex.IMAGE_CANDLES] =   (Image)m_pResources.GetObject("Image.Candles");
            m_pContextImageList[(int)EImageIndex.IMAGE_VEGETABLES] =(Image)m_pResources.GetObject("Image.Vegetables");
            // The big gold slot loads the same resource name as the normal gold slot.
            m_pContextImageList[(int)EImageIndex.IMAGE_GOLD_BIG] =  (Image)m_pResources.GetObject("Image.Gold");
            m_pContextImageList[(int)EImageIndex.IMAGE_GRANARYGOODS] = (Image)m_pResources.GetObject("Image.GranaryGoods");
            m_pContextImageList[(int)EImageIndex.IMAGE_STOCKPILEGOODS] = (Image)m_pResources.GetObject("Image.StockpileGoods");
            m_pContextImageList[(int)EImageIndex.IMAGE_ARMOURYGOODS] = (Image)m_pResources.GetObject("Image.ArmouryGoods");
            m_pContextImageList[(int)EImageIndex.IMAGE_KEEPGOODS] = (Image)m_pResources.GetObject("Image.KeepGoods");

            // Slots 33 and above have no EImageIndex names, so callers must use these exact
            // numbers.
            m_pContextImageList[33] = (Image)m_pResources.GetObject("Image.Proximity");
            m_pContextImageList[34] = (Image)m_pResources.GetObject("Image.Soldier");
            m_pContextImageList[35] = (Image)m_pResources.GetObject("Image.Granary");
            m_pContextImageList[36] = (Image)m_pResources.GetObject("Image.Calender");
            m_pContextImageList[37] = (Image)m_pResources.GetObject("Image.Head");
            m_pContextImageList[38] = (Image)m_pResources.GetObject("Image.Housing");
            m_pContextImageList[39] = (Image)m_pResources.GetObject("Image.Popularity");

            // Because these indexes are literals, adding a slot past 62 means enlarging the array
            // and raising the 62 bound in GetContextImage together.
            m_pContextImageList[40] = (Image)m_pResources.GetObject("Image.Archer");
            m_pContextImageList[41] = (Image)m_pResources.GetObject("Image.Swordsman");
            m_pContextImageList[42] = (Image)m_pResources.GetObject("Image.Pikeman");
            m_pContextImageList[43] = (Image)m_pResources.GetObject("Image.Maceman");
            m_pContextImageList[44] = (Image)m_pResources.GetObject("Image.Crossbowman");
            m_pContextImageList[45] = (Image)m_pResources.GetObject("Image.Knight");
            m_pContextImageList[46] = (Image)m_pResources.GetObject("Image.Monk");
            m_pContextImageList[47] = (Image)m_pResources.GetObject("Image.Outlaw");
            m_pContextImageList[48] = (Image)m_pResources.GetObject("Image.Ladderman");

            m_pContextImageList[49] = (Image)m_pResources.GetObject("Image.SiegeTower");
            m_pContextImageList[50] = (Image)m_pResources.GetObject("Image.Mantlet");
            m_pContextImageList[51] = (Image)m_pResources.GetObject("Image.BatteringRam");
            m_pContextImageList[52] = (Image)m_pResources.GetObject("Image.BurningCart");
            m_pContextImageList[53] = (Image)m_pResources.GetObject("Image.Catapult");
            m_pContextImageList[54] = (Image)m_pResources.GetObject("Image.Trebuchet");
            m_pContextImageList[55] = (Image)m_pResources.GetObject("Image.Sapper");

            m_pContextImageList[56] = (Image)m_pResources.GetObject("Image.FightingPeasant");
            m_pContextImageList[57] = (Image)m_pResources.GetObject("Image.ManAtArms");
            m_pContextImageList[58] = (Image)m_pResources.GetObject("Image.Ranger");
            // This slot loads the same resource name as slot 46.
            m_pContextImageList[59] = (Image)m_pResources.GetObject("Image.Monk");
            m_pContextImageList[60] = (Image)m_pResources.GetObject("Image.Bear");
            m_pContextImageList[61] = (Image)m_pResources.GetObject("Image.Wolf");

            // 62 is the last slot. It matches both the array size of 63 and the upper bound
            // checked in GetContextImage.
            m_pContextImageList[62] = (Image)m_pResources.GetObject("Image.Time");

            // Five slots, one for each EGenericImages value loaded below. GetGenericImage's upper
            // bound must stay within this length.
            m_pGenericImageList = new Image[5];

            // Each slot index comes from the enum value and each image from a fixed resource name.
            // The two PROFILE_ slots load resources whose names differ from the enum names.
            m_pGenericImageList[(int)EGenericImages.TICK] = (Image)m_pResources.GetObject("Image.Tick");
            m_pGenericImageList[(int)EGenericImages.CROSS] = (Image)m_pResources.GetObject("Image.Cross");
            m_pGenericImageList[(int)EGenericImages.PROFILE_SILHOUETTE] = (Image)m_pResources.GetObject("Image.KnightSilhouette");
            m_pGenericImageList[(int)EGenericImages.ESTATE_SILHOUETTE] = (Image)m_pResources.GetObject("Image.EstateSilhouette");
            m_pGenericImageList[(int)EGenericImages.PROFILE_SILHOUETTE_QUESTION] = (Image)m_pResources.GetObject("Image.KnightSilhouetteQuestion");
        }
        #endregion

        #region === Instance Variables ===
        /// <summary>
        /// Only the constructor reads from it. The images it returned live on in the two arrays.
        /// </summary>
        private System.Resources.ResourceManager m_pResources;
        /// <summary>
        /// 63 slots, indexed 0..62. A slot holds null when its resource name was not found.
        /// </summary>
        private System.Drawing.Image[] m_pContextImageList;
        /// <summary>
        /// Indexed by EGenericImages and read only through GetGenericImage.
        /// </summary>
        private System.Drawing.Image[] m_pGenericImageList;

        /// <summary>
        /// Shared by Instance, Init and DeInit. It is null before first use and again after DeInit.
        /// </summary>
        private static ResourceManager sm_pSingleton;
        #endregion
    }
    #endregion
}
