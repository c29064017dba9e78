/*
 * Admin endpoint for content models and their extension attributes, open only to the "高级管理员"
 * purview and dispatched on Act. Add checks the model fields and every posted attribute name
 * before inserting anything, then inserts the model and uses its new ID to insert the attributes.
 * Update and UpdateState load an existing model, change fields and save it. Get returns one model
 * with its attributes sorted, and DelList removes attribute values, then attributes, then models
 * for the given IDs. Failures reply with "0" and a message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.SessionState;
using Solvofen.Common;

namespace Web.admin.Server
{
    /// <summary>
    /// 模型管理
    /// </summary>
    public class Model : IHttpHandler, IRequiresSessionState
    {
        /// <summary>
        /// Read from the current request when the handler is constructed; IsReusable is false, so
        /// the value never carries over between requests.
        /// </summary>
        private string Act = DNTRequest.GetString("Act");
        private string html = string.Empty;
        private Solvofen.BLL.Model BLLModel = new Solvofen.BLL.Model();
        private Solvofen.BLL.Attribute BLLAttribute = new Solvofen.BLL.Attribute();
        private Solvofen.BLL.AttributeValue BLLAttributeValue = new Solvofen.BLL.AttributeValue();
        private Solvofen.BLL.Channel BLLChannel = new Solvofen.BLL.Channel();

        public void ProcessRequest(HttpContext context)
        {
            if (Solvofen.BLL.Session.CheckPurview("高级管理员"))
            {
                switch (Act)
                {
                    case "GetList":
                        html = GetList();
                        break;
                    case "Get":
                        html = Get();
                        break;
                    case "Add":
                        html = Add(context);
                        break;
                    case "Update":
                        html = Update(context);
                        break;
                    case "DelList":
                        html = DelList();
                        break;
                    case "UpdateState":
                        html = UpdateState();
                        break;
                    default:
                        html = Solvofen.Common.JsonHelper.ToJson("0", "参数错误");
                        break;
                }
            }
            else
            {
                html = Solvofen.Common.JsonHelper.ToJson("0", "没有权限访问");
            }
            context.Response.Write(html);
            context.Response.End();
        }

        /// <summary>
        /// 获取列表
        /// </summary>
        private string GetList()
        {
            // Each filter defaults to -1, meaning not applied; IsBase filters only when it is 1,
            // so 0 gives the same list as leaving it out.
            int IsBase = DNTRequest.GetInt("IsBase", -1); //这个IsBase表示系统自带的模型
            int State = DNTRequest.GetInt("State", -1);
            int IsArticle = DNTRequest.GetInt("IsArticle", -1);
            List<Solvofen.Model.Model> List = BLLModel.GetList();
            if (IsBase == 1) List = List.Where(p => p.IsBase == true).ToList();
            if (State >= 0) List = List.Where(p => p.State == State).ToList();
            // IsArticle 1 keeps article models, and any other non-negative value keeps non-article
            // ones; for example State=1&IsArticle=0 keeps models with State 1 whose IsArticle is
            // false.
            if (IsArticle >= 0) List = List.Where(p => IsArticle == 1 ? p.IsArticle == true : p.IsArticle == false).ToList();
            return Solvofen.Common.JsonHelper.ObjectToJson(List, false);
        }

        /// <summary>
        /// 添加
        /// </summary>
        private string Add(HttpContext context)
        {
            string Msg = string.Empty;
            var model = new Solvofen.Model.Model();
            #region 检查模型基本信息
            model.Sortid = DNTRequest.GetInt("Sortid", 0);
            // Zero or a negative value is rejected, including a missing value that defaults to 0.
            if (model.Sortid <= 0)
            {
                //判断是否正确填写了排序
                return Solvofen.Common.JsonHelper.ToJson("0", "排序必须大于0");
            }
            model.Name = StringHelper.UnEscape(DNTRequest.GetString("Modelname"));
            if (!StringHelper.Checkzifu(model.Name))
            {
                //判断是否正确填写了模型名称
                return Solvofen.Common.JsonHelper.ToJson("0", "模型名称只能为汉字字母数字组合");
            }
            // Names must be unique across all models, and the check compares the name exactly as
            // unescaped.
            if (BLLModel.GetList(p => p.Name == model.Name).Count() > 0)
            {
                //判断模型名称是否已经被使用
                return Solvofen.Common.JsonHelper.ToJson("0", "模型名“" + model.Name + "”已经被使用，请换用其他名称");
            }
            // New models start with State 1 and are never system models.
            model.State = 1;
            model.IsBase = false;
            model.Type = DNTRequest.GetString("ModelType");
            // Articles and products both count as article models, forms do not, and any other type
            // stops the add.
            switch (model.Type)
            {
                case "文章":
                    model.IsArticle = true;
                    break;
                case "产品":
                    model.IsArticle = true;
                    break;
                case "表单":
                    model.IsArticle = false;
                    break;
                default:
                    return Solvofen.Common.JsonHelper.ToJson("0", "模型类型错误");
            }
            model.Remark = DNTRequest.GetString("Remark");
            #endregion
            #region 检查模型扩展属性信息
            //扩展属性总数，每新添加一个属性有6个参数要传过来
            int AttributeListCount = (context.Request.Form.Count - 6) / 2;
            string Attributename = "";
            // The count assumes six fixed form fields plus two per attribute, Name and Remark. For
            // example, 10 fields give (10-6)/2 = 2 attributes, indexed 0 and 1, and integer
            // division drops an odd extra field. All names are checked before the model is
            // inserted, so a bad name leaves nothing written.
            for (int i = 0; i < AttributeListCount; i++)
            {
                //属性名是否正确填写
                Attributename = StringHelper.UnEscape(context.Request.Form["AttributeList[" + i + "][Name]"]);
                if (!StringHelper.Checkzifu(Attributename))
                {
                    return Solvofen.Common.JsonHelper.ToJson("0", "扩展属性名[" + Attributename + "]只能为汉字字母数字组成");
                }
            }
            #endregion
            //先添加模型基本信息
            model.ID = BLLModel.Add(model, ref Msg);
            // Add counts as failed when it returns an ID of 0 or less, and its message is
            // returned.
            if (model.ID > 0)
            {
                for (int i = 0; i < AttributeListCount; i++)
                {
                    //添加模型扩展属性
                    Solvofen.Model.Attribute ModelAttribute = new Solvofen.Model.Attribute();
                    ModelAttribute.Modelid = model.ID;
                    ModelAttribute.Name = StringHelper.UnEscape(context.Request.Form["AttributeList[" + i + "][Name]"]);
                    ModelAttribute.Remark = StringHelper.UnEscape(context.Request.Form["AttributeList[" + i + "][Remark]"]);
                    ModelAttribute.Sortid = 99;
                    ModelAttribute.Articleid = 0;
                    // A name this model already has is skipped, so a name repeated in the same
                    // form yields one attribute.
                    if (BLLAttribute.GetList(p => p.Modelid == model.ID && p.Name == ModelAttribute.Name).Count() == 0)
                    {
                        // An attribute insert returning 0 stops the loop; the model and the
                        // attributes inserted before it remain.
                        if (0 == BLLAttribute.Add(ModelAttribute, ref Msg))
                        {
                            return Solvofen.Common.JsonHelper.ToJson("0", Msg);
                        }
                    }
                }
                // On success the reply carries the new model ID instead of a message.
                return Solvofen.Common.JsonHelper.ToJson("1", model.ID);
            }
            else
            {
                return Solvofen.Common.JsonHelper.ToJson("0", Msg);
            }
        }

        /// <summary>
        /// 修改
        /// </summary>
        private string Update(HttpContext context)
        {
            int ModelId = DNTRequest.GetInt("ModelID", 0);
            string Msg = string.Empty;
            #region 判断普通
            Solvofen.Model.Model model = BLLModel.Get(ModelId);
            if (model == null)
            {
                return Solvofen.Common.JsonHelper.ToJson("0", "数据不存在");
            }
            //模型的优化程序排序
            model.Sortid = DNTRequest.GetInt("Sortid", 0);
            if (model.Sortid <= 0)
            {
                return Solvofen.Common.JsonHelper.ToJson("0", "排序必须大于0");
            }
            model.Name = StringHelper.UnEscape(DNTRequest.GetString("Modelname"));
            //模型名称的检查
            if (!StringHelper.Checkzifu(model.Name))
            {
                return Solvofen.Common.JsonHelper.ToJson("0", "模型名称只能为汉字字母数字组合");
            }
            // The uniqueness check leaves out the model being edited, so saving it under its own
            // name passes.
            if (BLLModel.GetList(p => p.Name == model.Name && !(p.ID == model.ID)).Count() > 0)
            {
                return Solvofen.Common.JsonHelper.ToJson("0", "模型名“" + model.Name + "”已经被使用，请换用其他名称");
            }
            #endregion
            #region 检查模型扩展属性信息
            //扩展属性总数，每新添加一个属性有6个参数要传过来
            int AttributeListCount = (context.Request.Form.Count - 6) / 3;
            #endregion
            //除了系统自带的模型外，其他都可以修改备注
            if (!model.IsBase)
            {
                // System models keep their stored remark, and the posted Remark is ignored for
                // them.
                model.Remark = StringHelper.UnEscape(DNTRequest.GetString("Remark"));
            }
            if (BLLModel.Update(model,ref Msg))
            {
                return Solvofen.Common.JsonHelper.ToJson("1", "修改成功");
            }
            else
            {
                return Solvofen.Common.JsonHelper.ToJson("0", Msg);
            }
        }

        /// <summary>
        /// 修改模型状态
        /// </summary>
        private string UpdateState()
        {
            int ModelId = DNTRequest.GetInt("ModelID", 0);
            string Msg = string.Empty;
            Solvofen.Model.Model model = BLLModel.Get(ModelId);
            if (model == null)
            {
                return Solvofen.Common.JsonHelper.ToJson("0", "数据不存在");
            }
            // A missing State falls back to 0, and no range check is made on the value.
            model.State = DNTRequest.GetInt("State", 0);
            return BLLModel.Update(model,ref Msg) ? Solvofen.Common.JsonHelper.ToJson("1", "修改成功") : Solvofen.Common.JsonHelper.ToJson("0", Msg);
        }

        /// <summary>
        /// 获取单条记录(主要用于修改)
        /// </summary>
        private string Get()
        {
            StringBuilder Str = new StringBuilder();
            int ModelId = DNTRequest.GetInt("ModelID", 0);
            Solvofen.Model.Model model = BLLModel.Get(ModelId);
            if (model == null)
            {
                // A missing model yields this fixed JSON with ID "0".
                Str.Append("{\"ID\":\"0\",\"Msg\":\"没有内容\"}");
            }
            else
            {
                // Attributes are sorted by Sortid before serialisation, and the second
                // ObjectToJson argument is true here.
                model.AttributeList = model.AttributeList.OrderBy(p => p.Sortid).ToList();
                Str.Append(Solvofen.Common.JsonHelper.ObjectToJson(model, true));
            }
            return Str.ToString();
        }

        /// <summary>
        /// 批量删除
        /// </summary>
        private string DelList()
        {
            int pcount = 0;
            string Msg = string.Empty;
            // A trailing comma is trimmed first; for example "3,5," becomes "3,5" and splits into
            // "3" and "5".
            string IDList = DNTRequest.GetString("IDList").TrimEnd(',');
            if (IDList == "") return Solvofen.Common.JsonHelper.ToJson("0", "参数错误");
            string[] IDArr = IDList.Split(',');
            //删除属性值
            var AttributeList = BLLAttribute.GetList(p => IDArr.Contains(p.Modelid.ToString()));
            // IDs are matched as strings against each Modelid's text, so an entry with spaces such
            // as " 5" matches nothing. Deletion runs from values to attributes to models, children
            // before their parents.
            foreach (var model in AttributeList)
            {
                BLLAttributeValue.DelList(p => p.Attributeid == model.ID, ref Msg);
            }
            //删除属性
            BLLAttribute.DelList(p => IDArr.Contains(p.Modelid.ToString()), ref Msg);
            //删除模型
            pcount = BLLModel.DelList(p => IDArr.Contains(p.ID.ToString()), ref Msg);
            // Success depends only on the number of models deleted, and Msg holds whatever the
            // last call left in it.
            return pcount > 0 ? Solvofen.Common.JsonHelper.ToJson("1", pcount) : Solvofen.Common.JsonHelper.ToJson("0", Msg);
        }
        public bool IsReusable
        {
            get
            {
                return false;
            }
        }

    }     

}
