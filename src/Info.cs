/*
 * One watch-list entry. Code, show flag and limits come from the settings file or dialog, while
 * name, price, change and volume are filled by each quote refresh.
 */
namespace gupiao
{
    /*-------------------------自选股-------------------------------
    * 类名：Info
    * 功能：一只自选股的代码、行情和上下限
----------------------------------------------------------------------------*/
    public class Info
    {
        public string G_CODE;               //代码，带市场前缀，如sz000001
        public string G_NAME;               //名称
        public decimal G_NOW_PRICE;         //现价
        public decimal G_INCREASE_VALUE;    //涨跌
        public decimal G_INCREASE_RATE;     //涨幅（%）
        public decimal G_VOLUME;            //成交量（股）
        public bool G_IS_CHECK;             //是否显示
        public decimal G_SET_MAX_VALUE;     //上限，0为不设
        public decimal G_SET_MIN_VALUE;     //下限，0为不设
    }
}
