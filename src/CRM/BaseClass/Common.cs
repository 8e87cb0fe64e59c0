/*
 * Static formatters that turn stored customer and follow-up codes into display text, most of it
 * wrapped in coloured font markup. Each method takes an object, switches on its ToString() value
 * and falls back to a grey "unknown" label for unrecognised codes; WorkState is the exception and
 * shows any other code as in progress. A null argument throws NullReferenceException from
 * ToString().
 */
namespace CRM.BaseClass
{
    public class Common
    {
        //注：公用方法

        //注：替换空格
        public static string NullString(object strValue)
        {
            // Whitespace-only input counts as empty; a non-blank value is returned untrimmed and
            // without HTML encoding.
            return string.IsNullOrEmpty(strValue.ToString().Trim())?"<font color=#666666>未知..</font>":strValue.ToString();
        }

        //注：获取状态
        public static string UserState(object strValue,object strService)
        {
            string strState = "<font color=green>公用客户</font>";

            // Only codes "1" and "2" append the trimmed service name in brackets, so ("1", " ABC
            // ") gives the red occupied label followed by "[ABC]"; strService is not read for any
            // other code.
            switch (strValue.ToString())
            {
                case "0":strState = "<font color=green>公用客户</font>";break;
                case "1": strState = "<font color=red>占用客户</font>[" + strService.ToString().Trim() + "]"; break;
                case "2": strState = "成交客户[" + strService.ToString().Trim() + "]"; break;
                default: strState = "<font color=#666666>未知状态</font>"; break;
            }
            return strState;
        }

        //注：获取客户等级
        public static string UserLeave(object strValue)
        {
            string strState = "普通会员";

            switch (strValue.ToString())
            {
                case "0":strState = "普通会员";break;
                case "1": strState = "<font color=red>高级会员</font>"; break;
                case "2": strState = "<font color=blue>审核会员</font>"; break;
                case "3": strState = "<font color=#CC9900>联盟会员</font>"; break;
                default: strState = "<font color=#666666>未知等级</font>";break;
            }
            return strState;
        }

        //注：获取客户类型
        public static string UserType(object strValue)
        {
            string strState = "代理商";

            switch (strValue.ToString())
            {
                case "0": strState = "代理商"; break;
                case "1": strState = "<font color=green>供应商</font>"; break;
                default: strState = "<font color=#666666>未知类型</font>"; break;
            }
            return strState;
        }

        //注：获取来源
        public static string UserFrom(object strValue)
        {
            string strState = "互联网";

            switch (strValue.ToString())
            {
                case "0": strState = "互联网"; break;
                case "1": strState = "<font color=green>地区展会</font>"; break;
                case "2": strState = "<font color=blue>推荐介绍</font>"; break;
                case "3": strState = "<font color=＃CC9900>其它途径</font>"; break;
                default: strState = "<font color=#666666>未知</font>"; break;
            }
            return strState;
        }

        //注：获取状态
        public static string WorkState(object strValue)
        {
            string strState = "<font color=green>跟进中</font>";

            // Note the order: "2" is a successful close and "1" a failed one, and a blank or
            // unknown code falls to the default and shows as still being followed up.
            switch (strValue.ToString())
            {
                case "0": strState = "<font color=green>跟进中</font>"; break;
                case "2": strState = "<font color=blue>谈判成功结束</font>"; break;
                case "1": strState = "<font color=red>谈判失败结束</font>"; break;
                default: strState = "<font color=green>跟进中</font>"; break;
            }
            return strState;
        }
    }
}
