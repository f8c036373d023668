-- 选择小跟班界面 (选择英雄界面的换宠物按钮打开): 列出已解锁的宠物, 点一只即出战;
-- 关闭时出栈, 选择英雄界面重新显示出战的宠物
ChoosePetPanel = {}

local pets = nil

function ChoosePetPanel.Awake(gameObject)
    pets = gameObject.transform:Find("pets")
    ChoosePetPanel.Refresh()
end

-- 每只宠物一格 (格名为宠物 id): 已解锁的显示, 出战的显示 selected
function ChoosePetPanel.Refresh()
    local curPetId = PetDataDicSystem.GetCurChoosePetId()
    for i = 0, pets.childCount - 1 do
        local pet = pets:GetChild(i)
        local petId = tonumber(pet.name)
        pet.gameObject:SetActive(PetDataDicSystem.IsUnLockPet(petId))
        pet:Find("selected").gameObject:SetActive(petId == curPetId)
    end
end

function ChoosePetPanel.OnPetClick(go)
    PetDataDicSystem.SetCurChoosePet(tonumber(go.name))
    ChoosePetPanel.Refresh()
end

function ChoosePetPanel.OnCloseClick()
    UIManager.PopUI()
end
