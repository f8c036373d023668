-- 初始化数据协议: 当前发布版本号
InitDataProtocalManager = {}

local RELEASE_VER = 1

function InitDataProtocalManager.GetReleaseVer()
    return RELEASE_VER
end
