/*
 * Fills a DropDownList with the table an entity manager returns when it is searched with an empty
 * entity. It can first insert a blank item with value "0", and it then selects the item whose
 * value matches selectedValue.
 */
using System;
using System.Web.UI.WebControls;
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.BusinessProcesses;

namespace Renridor.ServiceDesk.SimpleWebInterface.CommonControls
{
    public class PresentationLayerHelper
    {
        public static void DropDownListHelper(
            DropDownList dropDownList,
            EntityManagerEnum entityManagerEnum,
            String strID,
            String strName,
            Boolean fAddFirstBlankItem,
            String selectedValue)
        {
            IBusinessService service = BusinessFactory.CreateService();
            IEntityManager entityManager = service.CreateEntityManager(entityManagerEnum);
            IEntity entity = entityManager.CreateEmptyEntity();

            // The same empty entity is passed twice to FindEntityData as the search data.
            FindEntityData entityData = new FindEntityData(entity, entity);

            entity = (IEntity)entityManager.FindEntity(entityData);
            // When the search returns null, the list is left unbound and unchanged.
            if (null == entity)
            {
                return;
            }

            dropDownList.DataSource = entity.GetTable();
            dropDownList.DataTextField = strName;
            dropDownList.DataValueField = strID;
            dropDownList.DataBind();

            // The blank item is inserted after DataBind, because binding would replace any items
            // added before it.
            if (fAddFirstBlankItem)
            {
                //Add first blank item
                System.Web.UI.WebControls.ListItem firstBlankItem = new System.Web.UI.WebControls.ListItem("", "0");
                dropDownList.Items.Insert(0, firstBlankItem);
            }

            // When no item has the value, whatever selection binding produced is kept.
            System.Web.UI.WebControls.ListItem selectedItem = dropDownList.Items.FindByValue(selectedValue);
            if (null != selectedItem)
            {
                dropDownList.ClearSelection();
                selectedItem.Selected = true;
            }
        }
    }
}
