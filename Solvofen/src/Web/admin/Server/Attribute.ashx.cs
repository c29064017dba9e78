/*
 * Serves admin JSON requests for a model's extension attributes. Only callers that pass
 * CheckPurview("高级管理员") get past the gate. The Act parameter picks listing, adding, updating or
 * deleting, and the result is written as JSON. Add and Del recount the owning model's attributes
 * after a successful change and store that number in its AttributeCount. Update never changes
 * Modelid, so it leaves the count alone. Del also removes the attribute values that point at the
 * deleted attribute.
 */
using System;
using System.Web;
using System.Collections.Generic;
using System.Text;
using Solvofen.Common;
using Solvofen.Model;
using System.Linq;

namespace Web.admin.Server
{
    /// <summary>
    /// 扩展属性
    /// </summary>
    public class Attribute : IHttpHandler, System.Web.SessionState.IRequiresSessionState
    {
        /// <summary>
        /// Field initializers read the request when the handler is built, which is once per request
        /// because IsReusable is false.
        /// </summary>
        string Act = DNTRequest.GetString("Act"); //获取动作类型
        string html = string.Empty;
        Solvofen.BLL.Attribute BLLAttribute = new Solvofen.BLL.Attribute();
        Solvofen.BLL.AttributeValue BLLAttributeValue = new Solvofen.BLL.AttributeValue();
        Solvofen.BLL.Model BLLModel = new Solvofen.BLL.Model();
        public void ProcessRequest(HttpContext context)
        {
            if (Solvofen.BLL.Session.CheckPurview("高级管理员"))
            {
                switch (Act)
                {
                    case "GetList":
                        html = GetList();//获取列表
                        break;
                    case "Add":
                        html = Add();//新增数据
                        break;
                    case "Del":
                        html = Del();//删除数据
                        break;
                    case "Update":
                        html = Update();//修改数据
                        break;
                    // A missing or unknown Act falls through to this parameter error.
                    default:
                        html = JsonHelper.ToJson("0", "参数错误");
                        break;
                }
            }
            else
            {
                html = JsonHelper.ToJson("0", "没有权限访问");
            }

            context.Response.Write(html);
            context.Response.End();
        }

        /// <summary>
        /// 查询扩展模型
        /// </summary>
        /// <returns></returns>
        private string GetList()
        {
            int ModelID = DNTRequest.GetInt("ModelID", 0);
            int ArticleID = DNTRequest.GetInt("ArticleID", 0);
            // GetChild is true only when the request sends 1, and it is passed on as
            // ObjectToJson's second argument.
            bool GetChild = DNTRequest.GetInt("GetChild", 0) == 1;
            // ModelID defaults to 0, so leaving it out lists only the attributes whose Modelid is
            // 0.
            List<Solvofen.Model.Attribute> modelList = BLLAttribute.GetList(p => p.Modelid == ModelID);
            return JsonHelper.ObjectToJson(modelList, GetChild);
        }

        /// <summary>
        /// 新增节点
        /// </summary>
        /// <returns></returns>
        private string Add()
        {
            string error = string.Empty;
            StringBuilder allmessage = new StringBuilder();
            Solvofen.Model.Attribute model = new Solvofen.Model.Attribute();
            // A missing ModelID becomes -1, which the Modelid <= 0 check below rejects.
            model.Modelid = DNTRequest.GetInt("ModelID", -1);
            // Name and remark pass through StringHelper.UnEscape first, so the checks below see
            // the decoded text.
            model.Name = StringHelper.UnEscape(DNTRequest.GetString("AttributeName"));
            model.Remark = StringHelper.UnEscape(DNTRequest.GetString("AttributeRemark"));
            // A missing sort order defaults to 1, while a sent value of 0 or less is rejected.
            model.Sortid = DNTRequest.GetInt("AttributeSortid", 1);
            if (model.Sortid <= 0)
            {
                return JsonHelper.ToJson("0", "排序必须为正数");
            }
            if (!StringHelper.Checkzifu(model.Name))
            {
                return JsonHelper.ToJson("0", "扩展属性名只能为汉字字母数字组成");
            }
            if (model.Modelid <= 0)
            {
                return JsonHelper.ToJson("0", "数据错误");
            }
            Solvofen.Model.Model modelmodel = BLLModel.Get(model.Modelid);
            if (modelmodel == null)
            {
                return JsonHelper.ToJson("0", "数据错误");
            }
            // Names must be unique only within one model, so the same name can exist under another
            // model.
            List<Solvofen.Model.Attribute> modelList = BLLAttribute.GetList(p => p.Modelid == model.Modelid && p.Name == model.Name);

            if (modelList.Count() > 0)
            {
                return JsonHelper.ToJson("0", "该模型已经存在扩展属性名【" + model.Name + "】");
            }
            model.ID = BLLAttribute.Add(model,ref error);
            if (model.ID > 0)
            {
                // The count is taken afresh instead of incremented. For example, a model with 3
                // attributes gets AttributeCount 4 after this add.
                modelmodel.AttributeCount = BLLAttribute.GetList(p => p.Modelid == modelmodel.ID).Count();
                BLLModel.Update(modelmodel,ref error);
                return JsonHelper.ToJson("1", model.ID);
            }
            else
            {
                return JsonHelper.ToJson("0", error);
            }
        }
        /// <summary>
        /// 修改数据
        /// </summary>
        /// <returns></returns>
        private string Update()
        {
            string error = string.Empty;
            StringBuilder allmessage = new StringBuilder();

            int AttributeID = DNTRequest.GetInt("AttributeID", 0);
            // AttributeID defaults to 0, and a record that can't be found gives the "does not
            // exist" reply.
            Solvofen.Model.Attribute model = BLLAttribute.Get(AttributeID);
            if (model == null)
            {
                return JsonHelper.ToJson("0", "扩展属性不存在");
            }
            // The loaded record is changed in memory before validation. A failed check returns
            // before Update, so nothing is stored.
            model.Name = StringHelper.UnEscape(DNTRequest.GetString("AttributeName"));
            model.Remark = StringHelper.UnEscape(DNTRequest.GetString("AttributeRemark"));
            model.Sortid = DNTRequest.GetInt("AttributeSortid", 1);
            if (model.Sortid <= 0)
            {
                return JsonHelper.ToJson("0", "排序必须为正数");
            }
            if (!StringHelper.Checkzifu(model.Name))
            {
                return JsonHelper.ToJson("0", "扩展属性名只能为汉字字母数字组成");
            }
            // Modelid comes from the stored record and not from the request, so an update can't
            // move an attribute to another model.
            if (model.Modelid <= 0)
            {
                return JsonHelper.ToJson("0", "数据错误");
            }
            Solvofen.Model.Model modelmodel = BLLModel.Get(model.Modelid);
            if (modelmodel == null)
            {
                return JsonHelper.ToJson("0", "数据错误");
            }
            // The record's own ID is excluded, so saving without renaming does not count as a
            // duplicate.
            List<Solvofen.Model.Attribute> modelList = BLLAttribute.GetList(p => p.Modelid == model.Modelid && p.Name == model.Name && p.ID != model.ID);
            if (modelList.Count() > 0)
            {
                return JsonHelper.ToJson("0", "该模型已经存在扩展属性名【" + model.Name + "】");
            }
            if (BLLAttribute.Update(model, ref error))
            {
                return JsonHelper.ToJson("1", model.ID);
            }
            else
            {
                return JsonHelper.ToJson("0", error);
            }
        }

        /// <summary>
        /// 删除字段
        /// </summary>
        /// <returns></returns>
        private string Del()
        {
            string error = string.Empty;
            // A missing ID becomes -1, which finds no record and returns the not-found reply.
            int id = DNTRequest.GetInt("ID", -1);
            Solvofen.Model.Attribute model = BLLAttribute.Get(id);
            if (model == null)
            {
                return JsonHelper.ToJson("0", "该模型不存在");
            }
            if (BLLAttribute.Del(model,ref error))
            {
                // Values are deleted and the count is refreshed only after the attribute itself
                // has been removed.
                BLLAttributeValue.DelList(p => p.Attributeid == model.ID,ref error);
                Solvofen.Model.Model modelmodle = BLLModel.Get(model.Modelid);
                // The recount runs after the delete. For example, a model that had 4 attributes is
                // stored with AttributeCount 3.
                modelmodle.AttributeCount = BLLAttribute.GetList(p => p.Modelid == model.Modelid).Count();
                BLLModel.Update(modelmodle,ref error);
                return JsonHelper.ToJson("1", "删除成功");
            }
            else
            {
                return JsonHelper.ToJson("0", error);
            }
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
