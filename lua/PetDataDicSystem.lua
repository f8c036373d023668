-- 宠物数据: 宠物配置, 已解锁的宠物, 每只宠物的体力, 当前出战的宠物 (0 为没有)
PetDataDicSystem = {}

local MAX_POWER = 20
-- 宠物 id 4000 - 4020, 模型名 pet_<id>, 技能 id 为 10000 加技能表中的 1 - 3
local config = {}
for id = 4000, 4020 do
    config[id] = { model = "pet_" .. id, skillId = 10001 + (id - 4000) % 3, maxPower = MAX_POWER }
end

local curPetId = 0
local unlocked = {}
local power = {}

function PetDataDicSystem.GetCurChoosePetId()
    return curPetId
end

function PetDataDicSystem.IsUsePet()
    return curPetId ~= 0
end

-- 当前体力, 最大体力
function PetDataDicSystem.GetPetPowerData(petId)
    local item = config[petId]
    if item == nil then
        return 0, 0
    end
    return power[petId] or 0, item.maxPower
end

function PetDataDicSystem.SetCurPetPower(petId, petPower)
    power[petId] = petPower
end

function PetDataDicSystem.UnLockPet(petId)
    unlocked[petId] = true
end

function PetDataDicSystem.IsUnLockPet(petId)
    return unlocked[petId] == true
end

-- 已解锁的宠物出战
function PetDataDicSystem.SetCurChoosePet(petId)
    if unlocked[petId] then
        curPetId = petId
    end
end

-- 测试: 解锁并出战, 体力为满
function PetDataDicSystem.SetCurPetOfTest(petId)
    unlocked[petId] = true
    power[petId] = power[petId] or config[petId].maxPower
    curPetId = petId
end

function PetDataDicSystem.ClearPet()
    curPetId = 0
end

function PetDataDicSystem.GetChoosePetModelName()
    local item = config[curPetId]
    return item and item.model or ""
end

function PetDataDicSystem.GetCurChoosePetSkillId()
    local item = config[curPetId]
    return item and item.skillId or 0
end
