-- 头像框: id 对应的图集名和图片名
HeadBorderDataManager = {}

local borders = {
    [1] = { "headBorder", "border_1" },
    [2] = { "headBorder", "border_2" },
    [3] = { "headBorderSeason", "border_season_1" },
}

-- 图集名, 图片名; 没有这个 id 时返回 nil
function HeadBorderDataManager.GetBorderSpriteMessageById(id)
    local item = borders[id]
    if item == nil then
        return nil
    end
    return item[1], item[2]
end
