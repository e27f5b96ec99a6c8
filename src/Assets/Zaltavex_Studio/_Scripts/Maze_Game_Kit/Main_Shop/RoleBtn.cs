/*
 * Drives one shop button for a character. RoleBtnInit must supply name, price, ownership and
 * picture before Start, which renames the object, writes the price and shows either the owned mark
 * or the buy button. If the role is current, Start shows the selected look instead. Update clears
 * that look once another role becomes current. SelectRoleBtn records an owned role in GameData,
 * and BuyRoleBtn spends coins to unlock it. Awake sizes the button by the AutoScreen mode.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class RoleBtn : MonoBehaviour
{
    private string _name;
    private int _rolePrice;
    private bool _have = false;

    [SerializeField] Text _rolePriceText;
    [SerializeField] private RawImage _roleRawImage;
    [SerializeField] private GameObject _roleHaveImage;
    [SerializeField] private GameObject _rolePriceBtn;
    [SerializeField] private GameObject _roleSelectImage;
    [SerializeField] private GameObject _redBox;

    private RectTransform _mTransform;

    public void RoleBtnInit(string Name, int RolePrice, bool Have,Texture RoleRawImage)
    {
        _name = Name;
        _rolePrice = RolePrice;
        _have = Have;
        _roleRawImage.texture = RoleRawImage;//初始化具体角色图片

    }

    private void Awake()
    {
        _mTransform = GetComponent<RectTransform>();

        AutoScreenVRoleBtn();
    }
    private void Start()
    {

        // Renaming matters because the current-role checks below compare against this object's
        // name, not _name.
        gameObject.name = _name;

        // Appending string.Empty turns the int into text, so 120 becomes "120".
        _rolePriceText.text = _rolePrice+string.Empty;
        if (_have)
        {
            _roleHaveImage.SetActive(true);
            _rolePriceBtn.SetActive(false);
        }
        else
        {
            _roleHaveImage.SetActive(false);
            _rolePriceBtn.SetActive(true);
        }
        if (GameData.CurrentRoleName.Equals(name))//当前角色透明背景开始
        {
            _roleHaveImage.SetActive(false);
            _rolePriceBtn.SetActive(false);
            _roleSelectImage.SetActive(true);
            _redBox.SetActive(true);
        }
    }
    private void Update()
    {
        // This runs every frame, so after another role is selected this button loses its highlight
        // on the next frame. The owned mark comes back only if the role is owned.
        if (GameData.CurrentRoleName.Equals(name))
        {

        }
        else//当前角色透明背景结束
        {
            _redBox.SetActive(false);
            _roleSelectImage.SetActive(false);
            if (_have)
                _roleHaveImage.SetActive(true);
        }
        
    }
    public void SelectRoleBtn()
    {
        GameShopManager.Inter.PlayBtnSource();
        // The click sound plays either way, but an unowned role cannot be selected.
        if (!_have) return;

        _roleHaveImage.SetActive(false);
        _rolePriceBtn.SetActive(false);
        _roleSelectImage.SetActive(true);
        _redBox.SetActive(true);
        HintMessageController.Message = "已选择当前外观";
        GameData.SelectRole(_name);//需要记录角色的状态

    }
    public void BuyRoleBtn()
    {
        GameShopManager.Inter.PlayBtnSource();
        // Equal coins suffice: with 100 coins and a price of 100 the purchase goes through.
        if (GameData.Coins >= _rolePrice)
        {
            GameData.SetCoins(-_rolePrice);//扣除相应的金币
            HintMessageController.Message = "购买成功";
            // The role becomes owned but not selected; the player still has to press select.
            _have = true;
            _roleHaveImage.SetActive(true);
            _rolePriceBtn.SetActive(false);
            GameData.UnlockRole(_name);//需要记录角色的状态
        }
        else
        {
            HintMessageController.Message = "金币不足";
        }
    }

    private void AutoScreenVRoleBtn()
    {
        
        // The zero value of mC_Screen gets 360x480 and _960x540 gets 240x300; any other mode keeps
        // the prefab size.
        if (AutoScreen.m_Screen == default(AutoScreen.mC_Screen))
        {
            GetComponent<RectTransform>().sizeDelta = new Vector2(360, 480);
            Debug.Log(AutoScreen.m_Screen);
        }
        else if (AutoScreen.m_Screen == AutoScreen.mC_Screen._960x540)
        {
            GetComponent<RectTransform>().sizeDelta = new Vector2(240, 300);

            Debug.Log(AutoScreen.m_Screen);
            
        }
       
       
        
    }
}
