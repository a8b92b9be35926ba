/*
 * Hides a locked block on the map, together with its map section, once the block named by blockId
 * is unlocked. Start looks up the block template, shows its price and the star count against the
 * stars it needs. If the block is still locked, it subscribes to the static unlock event and hides
 * both objects when a matching unlock arrives. OnDestroy removes that subscription.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Скрипт примаунчивается к лочному блоку на пике
/// Сделан указатель BlockId который нужно заполнять в инспекторе строкой
/// </summary>
public class BlockLockMapUI : MonoBehaviour
{
    public Text startCount;
    public Text unlockPrice;
    public GameObject MapSection;
    [Tooltip("Это поле нужно заполнить руками")]
    public String blockId;
    TrackBlockTemplate BlockTpl;
    int PriceValue;
    public bool IsAvaliable = true;
    void Start()
    {
        // The template must exist, because both the price and UpdateLock read it.
        BlockTpl = TrackBlocksConfig.Instance.GetTrackBlockTemplate(blockId);
        PriceValue = BlockTpl.Price;
        UpdateLock();
        // The price label is optional; without it only the lock state and star text are set.
        if (unlockPrice != null)
        {
            unlockPrice.text = PriceValue.ToString();
        }
    }

    void UpdateLock()
    {
        // With IsAvaliable false, nothing is hidden, no subscription is made and the star text is
        // not written.
        if (!IsAvaliable)
        {
            return;
        }
        if (UnlockController.Instance.IsBlockUnlocked(BlockTpl))
        {
            gameObject.SetActive(false);
            MapSection.SetActive(false);
        }
        else
        {
            // ActionBlockUnlocked is static, so the handler outlives the scene unless OnDestroy
            // removes it.
            UnlockController.ActionBlockUnlocked += HandleBlockUnlockedAction;
        }

        // Written whether or not the block was just hidden, e.g. 12 stars against 20 needed shows
        // "12/20".
        startCount.text = PlayerData.Instance.StarsCount.ToString() + "/" + BlockTpl.StarsToOpen.ToString();




    }

    public void UnlockBlock()
    {
        UnlockController.Instance.UnlockBlock(BlockTpl);
    }

    void HandleBlockUnlockedAction(TrackBlockTemplate unlockedBlock)
    {
        if (unlockedBlock.Id.Equals(blockId))
        {
            gameObject.SetActive(false);
            MapSection.SetActive(false);
        }
    }

    void OnDestroy()
    {
        UnlockController.ActionBlockUnlocked -= HandleBlockUnlockedAction;
    }
}
