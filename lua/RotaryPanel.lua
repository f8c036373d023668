-- 转盘: 8 个格子 (从第 1 格顺时针, 每格 45 度) 的奖励为 道具 id, 数量
-- 点转动时随机定下本次的格子, 转盘减速时停在这一格, 停下后金币钻石加到用户数据并播放飞行动画,
-- 其他奖励显示卡片; 奖励显示后才能再转
RotaryPanel = {}

local slots = {
    { 401, 100 }, { 402, 10 }, { 2161, 1 }, { 401, 200 },
    { 161, 1 }, { 402, 20 }, { 601, 1 }, { 401, 50 },
}
local curIndex = nil
local canSpin = true

function RotaryPanel.OnSpinClick()
    if not canSpin then
        return
    end
    canSpin = false
    curIndex = math.random(1, #slots)
    RotaryCtrl.Instance:AddSpeedOnTwenner()
end

-- 第一圈转完: 停到本次的格子
function RotaryPanel.SlowDownLogic()
    RotaryCtrl.Instance:LightReset()
    RotaryCtrl.Instance:StopRotation(curIndex)
end

-- 本次的奖励: 道具 id, 数量; 还没转过时为 nil
function RotaryPanel.getCurPropData()
    if curIndex == nil then
        return nil, 0
    end
    return slots[curIndex][1], slots[curIndex][2]
end

function RotaryPanel.ShowCurEffect(isShow)
    local propId, num = RotaryPanel.getCurPropData()
    local user = UserDataManager.Instance
    if propId == 401 then
        user.CoinNum = user.CoinNum + num
        RotaryCtrl.Instance:PlayDiamondAnim()
    elseif propId == 402 then
        user.DiamondNum = user.DiamondNum + num
        RotaryCtrl.Instance:PlayDiamondAnim()
    else
        RotaryCtrl.Instance:ShowHeroOrEggEffect()
    end
end

-- 停下后领奖按钮已显示: 可以再转
function RotaryPanel.CheckPlayAd()
    canSpin = true
end
