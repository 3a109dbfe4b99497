/*
 * Controls an entity cache kept in the ASP.NET application cache. It is active only when the
 * CachingData setting is true and the code runs inside a web request. Business managers ask it for
 * a key built from the entity type and the search data or identifier list, look that key up, and
 * store data-layer results under it with a sliding expiry read from configuration. When an entity
 * type is created, updated or deleted, OnEntityChange walks every cache entry and drops those that
 * depend on the changed type, plus any entry not stored as a CacheItem. Hit and miss counts live
 * in static fields shared by all instances.
 */
using System;
using System.IO;
using System.Collections;
using System.Data;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Soap;
using System.Web;
using System.Web.Caching;
using System.Text;
using System.Configuration;

using Renridor.ServiceDesk.BusinessEntities;


namespace Renridor.ServiceDesk.BusinessProcesses.BusinessComponent
{
	/// <summary>
	/// Summary description for CachingConfigData.
	/// This object is a singleton.
	/// </summary>
	public class CachingConfigData
	{
		//Caching All Data properties
		static long _numberOfHitCache = 0;
		/// <summary>
		/// Static, so hits and misses recorded through any instance add to the same totals.
		/// </summary>
		static long _numberOfMissCache = 0;
		/// <summary>
		/// Fallback of 300 seconds, used when the configured sliding expiry is outside 0 to 86400
		/// or cannot be read.
		/// </summary>
		const long _standardValueSlidingExpirationInSecund = 300;
		private bool _cachingAllData;
		private long _slidingExpirationInSecund;

		public CachingConfigData()
		{
			Initialize("CachingConfigData.xml");
		}

		public bool IsCachingEnabled()
		{
			// Both checks are needed because HttpContext.Current.Cache is used directly. Outside a
			// web request, key generation, lookup and invalidation act as if caching were off.
			if (this.CachingAllData == true && HttpContext.Current != null)
				return true;

			return false;
		}

		public long SlidingExpirationInSecund
		{
			get {return _slidingExpirationInSecund;}
			set {_slidingExpirationInSecund = value;}
		}

		private bool CachingAllData
		{
			get {return _cachingAllData;}
			set {this._cachingAllData = value;}
		}

		public bool HitCache
		{
			set 
			{
				if (value) 
					_numberOfHitCache++;
				else
					_numberOfMissCache++;
			}
		}

	
		public void OnEntityChange(EntityManagerEnum entityType, 
								EntityChangeActionEnum changeAction)
		{
			if (this.IsCachingEnabled())
			{
				// Entries not held as CacheItem are removed on every change; only CacheItem
				// entries are kept or dropped by type.
				IDictionaryEnumerator cacheEnum = HttpContext.Current.Cache.GetEnumerator();
				while (cacheEnum.MoveNext())
				{
					object cacheItem = cacheEnum.Value;
					if (cacheItem is CacheItem)
					{
						CacheItem item = (CacheItem)cacheItem;
						if (this.EntityDependsOn(item.EntityType, entityType, changeAction))
							HttpContext.Current.Cache.Remove(cacheEnum.Key.ToString());
					}
					else
					{
						//Sa pastreze logic existent
						HttpContext.Current.Cache.Remove(cacheEnum.Key.ToString());
					}
				}
			}
		}

		/****** 
		 * Caching Data support
		 * **/
		/// <summary>
		/// GenerateEntityCacheKey generates a string thats identifies the FindEntityData
		/// object and EntityManagerEnum for which the data was requested
		/// </summary>
		/// <returns></returns>
		public string GenerateEntityCacheKey(EntityManagerEnum entityType, 
			FindEntityData objFindData)
		{
			if (this.IsCachingEnabled())
			{
				DataSet DSEntity = (DataSet) objFindData.Entity;
				DataSet DSEntityMask = (DataSet) objFindData.EntityMask;

				StringBuilder strKeyBuilder = new StringBuilder(100);
				strKeyBuilder.Append(entityType.ToString());
				strKeyBuilder.Append(" ");
				// Each data set is reduced to the hash code of its XML, so two searches with
				// identical entity and mask XML share a key. A non-empty filter adds the hash of
				// its SOAP serialization as a fourth part.
				strKeyBuilder.Append(DSEntity.GetXml().GetHashCode().ToString());

				strKeyBuilder.Append(" ");			
				strKeyBuilder.Append(DSEntityMask.GetXml().GetHashCode().ToString());
				//Identify the findfilter content
				if (objFindData.FindFilter.Count > 0)
				{
					SoapFormatter formatter = new SoapFormatter();
					MemoryStream ms = new MemoryStream();
					StreamReader sr = new StreamReader(ms);
					try
					{
						formatter.Serialize(ms, objFindData.FindFilter);
						ms.Position = 0;
						strKeyBuilder.Append(" ");
						string strContent = sr.ReadToEnd();
						strKeyBuilder.Append(strContent.GetHashCode().ToString());
						sr.Close();
					}
					catch (SerializationException)
					{
						// A null key makes FindEntity skip both the cache lookup and the store.
						return null;
					}
					finally
					{
						if (sr!=null)
							sr.Close();
						else
							ms.Close();
					}


				}
				
				return strKeyBuilder.ToString();
			}
			else
				return null;

		}		
		/// <summary>
		/// GenerateEntityCacheKey generates a string thats identifies the FindEntityData
		/// object and EntityManagerEnum for which the data was requested
		/// </summary>
		/// <returns></returns>
		public string GenerateEntityCacheKey(EntityManagerEnum entityType, ArrayList objArrayEntityID)
		{
			if (this.IsCachingEnabled())
			{
				// For example, GroupEntityManager with IDs 5 and 7 gives "GroupEntityManager 5 7",
				// and an empty list gives just the type name.
				string strKey = entityType.ToString();
				IEnumerator enumeratorEntityID = objArrayEntityID.GetEnumerator();
				while (enumeratorEntityID.MoveNext())
					strKey = strKey + " " + enumeratorEntityID.Current.ToString();

				return strKey;
			}
			else
				return null;
		}

		public IEntity FindCachedEntity(string strCacheKey)
		{
			if (this.IsCachingEnabled())
			{
				if (strCacheKey == null)
					return null;

				if (HttpContext.Current.Cache[strCacheKey] != null)
				{
					CacheItem cacheItem = (CacheItem)HttpContext.Current.Cache[strCacheKey];
					BusinessFactory.CreateService().GetCachingConfigData().HitCache = true;
					return cacheItem.Entity;
				}
				else
				{
					BusinessFactory.CreateService().GetCachingConfigData().HitCache = false;
					return null;
				}
			}
			else
				return null;

		}



		public void AddEntityToCache(string strCacheKey, 
			EntityManagerEnum entityType, IEntity objEntity)
		{
			CacheItem cacheItem = new CacheItem(objEntity, entityType);

			// DateTime.MaxValue means no absolute expiry, so an entry lives until it goes unused
			// for the sliding period; a period of 0 means no sliding expiry either. There is no
			// enabled check here, and callers pass only non-null keys.
			HttpContext.Current.Cache.Insert(strCacheKey, cacheItem, null, DateTime.MaxValue, 
				TimeSpan.FromSeconds(this.SlidingExpirationInSecund));
		}


		private bool EntityDependsOn(EntityManagerEnum firstEntityType, 
									EntityManagerEnum secondEntityType,
									EntityChangeActionEnum changeAction)
		{
			// Group entries (category 0) are removed on every change. Other entries (category 1)
			// are removed only when the changed type is not Group, because a Group change gives 1
			// <= 0, which is false.
			if (this.GetEntityDependencyCategory(firstEntityType) <= 
				this.GetEntityDependencyCategory(secondEntityType))
				return true;
			else
				return false;
		}

		private int GetEntityDependencyCategory(EntityManagerEnum entityType)
		{
			switch (entityType)
			{
				case EntityManagerEnum.GroupEntityManager: return 0;
				default: return 1;
			}
		}

		public enum EntityChangeActionEnum {Create, Update, Delete};

		private void Initialize(string strFileNamePath)
		{
			try
			{
				//Definirea caching-ului pentru toate obiectele 
				string strCachingAllData = ConfigurationSettings.AppSettings["CachingData"];
				// Convert.ToBoolean of a missing setting (null) gives false, so caching stays off
				// unless CachingData is set. Any other text throws and falls to the catch below.
				this.CachingAllData = Convert.ToBoolean(strCachingAllData);

				string strSlidingExpirationInSecund = ConfigurationSettings.AppSettings["SlidingExpirationInSecund"];
				long SlidingExpirationInSecund = Convert.ToInt64(strSlidingExpirationInSecund);

				// A missing setting converts to 0. Values outside 0 to 86400 seconds (one day)
				// fall back to 300, so 90000 becomes 300.
				if (SlidingExpirationInSecund < 0)
					this.SlidingExpirationInSecund = _standardValueSlidingExpirationInSecund;
				else if (SlidingExpirationInSecund > 24*60*60)
					this.SlidingExpirationInSecund = _standardValueSlidingExpirationInSecund;
				else
					this.SlidingExpirationInSecund = SlidingExpirationInSecund;
			}
			catch(Exception)
			{
				// Any failure reading or converting the settings turns caching on with the
				// 300-second default.
				this.CachingAllData = true;
				this.SlidingExpirationInSecund = _standardValueSlidingExpirationInSecund;
			}
		}
	}
}
