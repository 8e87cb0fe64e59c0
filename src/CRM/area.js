// 省份与城市下拉框：选择后写入隐藏字段 Province、City
var Area = {
  "北京": ["北京"], "天津": ["天津"], "上海": ["上海"], "重庆": ["重庆"], "河北": ["石家庄", "唐山", "保定"],
  "山西": ["太原", "大同"], "辽宁": ["沈阳", "大连"], "吉林": ["长春", "吉林"], "黑龙江": ["哈尔滨", "大庆"],
  "江苏": ["南京", "苏州", "无锡"], "浙江": ["杭州", "宁波", "温州"], "安徽": ["合肥", "芜湖"],
  "福建": ["福州", "厦门", "泉州"], "江西": ["南昌", "赣州"], "山东": ["济南", "青岛", "烟台"],
  "河南": ["郑州", "洛阳"], "湖北": ["武汉", "宜昌"], "湖南": ["长沙", "株洲"], "广东": ["广州", "深圳", "东莞"],
  "海南": ["海口", "三亚"], "四川": ["成都", "绵阳"], "贵州": ["贵阳", "遵义"], "云南": ["昆明", "大理"],
  "陕西": ["西安", "宝鸡"], "甘肃": ["兰州", "天水"], "青海": ["西宁"], "内蒙古": ["呼和浩特", "包头"],
  "广西": ["南宁", "桂林"], "西藏": ["拉萨"], "宁夏": ["银川"], "新疆": ["乌鲁木齐"], "香港": ["香港"],
  "澳门": ["澳门"], "台湾": ["台北"]
};
function InitArea(province, city, hProvince, hCity, first) {
  var p = document.getElementById(province), c = document.getElementById(city);
  var hp = document.getElementById(hProvince), hc = document.getElementById(hCity);
  p.options.length = 0;
  p.options.add(new Option(first, first));
  for (var name in Area) p.options.add(new Option(name, name));
  p.onchange = function () {
    c.options.length = 0;
    var cities = Area[p.value] || [];
    for (var i = 0; i < cities.length; i++) c.options.add(new Option(cities[i], cities[i]));
    hp.value = p.value;
    hc.value = c.value;
  };
  c.onchange = function () { hc.value = c.value; };
  if (hp.value) { p.value = hp.value; p.onchange(); }
}
