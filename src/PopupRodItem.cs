/*
 * Fills one rod slot in a list. SetItem stores the rod data, picks the sprite from
 * ItemSpriteManager.instance.m_Rod whose name equals the data's ResourcesFbx, and shows or hides
 * m_ItemClose with a coin price. The one argument overload decides from CoinPrices, while the two
 * argument overload also keeps the RodInventory and decides from its m_RodHaveCount. UseAllItem
 * shows the close image and price again for the stored rod, and ClickItem reports the rod's Index
 * to m_MessageTarget by SendMessage, so SetItem must run before either of them has data to use.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopupRodItem : MonoBehaviour
{
	public Image m_ItemImage = null;
	public Image m_ItemClose = null;
	public Text m_ItemPrice = null;
	public Image m_ItemSelect = null;

	/// <summary>
	/// Holds the last data passed to SetItem and stays null until then; UseAllItem and ClickItem
	/// log an error in that case.
	/// </summary>
	public RodData.Param m_RodDataInfo = null;

	public GameObject m_MessageTarget = null;

	/// <summary>
	/// Set only through the two argument SetItem and hidden from the Inspector.
	/// </summary>
	[HideInInspector]
	public RodInventory m_RodInven = null;

	void Awake()
	{ }

	// Use this for initialization
	void Start()
	{ }

	public void SetItem( RodData.Param pData )
	{
		if( pData != null )
		{
			m_RodDataInfo = pData;

			if( m_ItemImage )
			{
				if( ItemSpriteManager.instance )
				{
					if( ItemSpriteManager.instance.m_Rod != null )
					{
						if( 0 < ItemSpriteManager.instance.m_Rod.Length )
						{
							// Linear search that stops at the first sprite whose name matches;
							// null entries are logged and skipped, and with no match the image
							// keeps its previous sprite.
							for( int i=0; i<ItemSpriteManager.instance.m_Rod.Length; i++ )
							{
								if( ItemSpriteManager.instance.m_Rod[i] )
								{
									if( ItemSpriteManager.instance.m_Rod[i].name == m_RodDataInfo.ResourcesFbx )
									{ 
										m_ItemImage.sprite = ItemSpriteManager.instance.m_Rod[i];
										break;
									}
								}
								else
								{
									UnityEngine.Debug.LogError( "ItemSpriteManager.instance.m_Rod[i] : null" );
								}
							}
						}
						else
						{
							UnityEngine.Debug.LogError( "ItemSpriteManager.instance.m_Rod.Length : 0" );
						}
					}
					else
					{
						UnityEngine.Debug.LogError( "ItemSpriteManager.instance.m_Rod : null" );
					}
				}
				else
				{
					UnityEngine.Debug.LogError( "ItemSpriteManager.instance : null" );
				}
			}
			else
			{
				UnityEngine.Debug.LogError( "m_ItemImage : null" );
			}
			
			if( m_ItemClose )
			{
				// A price of -1 hides m_ItemClose without writing a price; any other value shows
				// it with that price.
				if( m_RodDataInfo.CoinPrices == -1 )
				{
					m_ItemClose.gameObject.SetActive( false );
				}
				else
				{
					m_ItemClose.gameObject.SetActive( true );

					if( m_ItemPrice )
					{
						// Example: CoinPrices 300 gives the text "300 \n COIN", with the number
						// and the word on separate lines.
						m_ItemPrice.text = string.Format( "{0} \n COIN", pData.CoinPrices );
					}
					else
					{
						UnityEngine.Debug.LogError( "m_ItemPrice : null" );
					}

					if( m_ItemSelect )
					{
						m_ItemSelect.gameObject.SetActive( false );
					}
					else
					{
						UnityEngine.Debug.LogError( "m_ItemSelect : null" );
					}
				}
			}
			else
			{
				UnityEngine.Debug.LogError( "m_ItemClose : null" );
			}
		}
		else
		{
			UnityEngine.Debug.LogError( "pData : null" );
		}
	}

	public void SetItem( RodData.Param pData, RodInventory pRodInven )
	{
		if( pRodInven != null )
		{
			m_RodInven = pRodInven;
		}
		else
		{
			UnityEngine.Debug.LogError( "pRodInven : null" );
		}

		if( pData != null )
		{
			m_RodDataInfo = pData;

			if( m_ItemImage )
			{
				if( ItemSpriteManager.instance )
				{
					if( ItemSpriteManager.instance.m_Rod != null )
					{
						if( 0 < ItemSpriteManager.instance.m_Rod.Length )
						{
							for( int i=0; i<ItemSpriteManager.instance.m_Rod.Length; i++ )
							{
								if( ItemSpriteManager.instance.m_Rod[i] )
								{
									if( ItemSpriteManager.instance.m_Rod[i].name == m_RodDataInfo.ResourcesFbx )
									{ 
										m_ItemImage.sprite = ItemSpriteManager.instance.m_Rod[i];
										break;
									}
								}
								else
								{
									UnityEngine.Debug.LogError( "ItemSpriteManager.instance.m_Rod[i] : null" );
								}
							}
						}
						else
						{
							UnityEngine.Debug.LogError( "ItemSpriteManager.instance.m_Rod.Length : 0" );
						}
					}
					else
					{
						UnityEngine.Debug.LogError( "ItemSpriteManager.instance.m_Rod : null" );
					}
				}
				else
				{
					UnityEngine.Debug.LogError( "ItemSpriteManager.instance : null" );
				}
			}
			else
			{
				UnityEngine.Debug.LogError( "m_ItemImage : null" );
			}
			
			if( m_ItemClose )
			{
				// Here ownership, not price, decides: a count of -1 or above 0 hides m_ItemClose,
				// and only 0 or another negative count shows it with the price.
				if( m_RodInven.m_RodHaveCount == -1 )
				{
					m_ItemClose.gameObject.SetActive( false );
				}
				else
				{
					if( 0 < m_RodInven.m_RodHaveCount )
					{
						m_ItemClose.gameObject.SetActive( false );
					}
					else
					{
						m_ItemClose.gameObject.SetActive( true );

						if( m_ItemPrice )
						{
							m_ItemPrice.text = string.Format( "{0} \n COIN", m_RodDataInfo.CoinPrices );
						}
						else
						{
							UnityEngine.Debug.LogError( "m_ItemPrice : null" );
						}

						if( m_ItemSelect )
						{
							m_ItemSelect.gameObject.SetActive( false );
						}
						else
						{
							UnityEngine.Debug.LogError( "m_ItemSelect : null" );
						}
					}
				}
			}
			else
			{
				UnityEngine.Debug.LogError( "m_ItemClose : null" );
			}
		}
		else
		{
			UnityEngine.Debug.LogError( "pData : null" );
		}
	}

	// Update is called once per frame
	void Update()
	{ }

	/// <summary>
	/// Shows m_ItemClose and the price text again and rewrites the price from the stored rod data.
	/// </summary>
	public void UseAllItem()
	{
		if( m_ItemClose )
		{
			m_ItemClose.gameObject.SetActive( true );
		}
		else
		{
			UnityEngine.Debug.LogError( "m_ItemClose : null" );
		}

		if( m_ItemPrice )
		{
			m_ItemPrice.gameObject.SetActive( true );
			if( m_RodDataInfo != null )
			{
				m_ItemPrice.text = string.Format( "{0} \n COIN", m_RodDataInfo.CoinPrices );
			}
			else
			{
				UnityEngine.Debug.LogError( "m_RodDataInfo : null" );
			}
		}
		else
		{
			UnityEngine.Debug.LogError( "m_ItemPrice : null" );
		}
	}

	public void ClickItem()
	{
		if( m_MessageTarget )
		{
			if( m_RodDataInfo != null )
			{
				// SendMessage calls every method named ClickSelectItem on the target object's
				// components and passes the rod Index; if there is no such receiver, Unity logs an
				// error.
				m_MessageTarget.SendMessage( "ClickSelectItem", m_RodDataInfo.Index );
			}
			else
			{
				UnityEngine.Debug.LogError( "m_RodDataInfo : null" );
			}
		}
		else
		{
			UnityEngine.Debug.LogError( "m_MessageTarget : null" );
		}
	}

	void OnEnable()
	{ }

	void OnDisable()
	{ }
}
