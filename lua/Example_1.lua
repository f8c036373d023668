-- 调试面板的 Lua 按钮 1 - 4
Example_1 = {}

function Example_1.Test1()
    print("GzTkConstant.AD_ERROR_MONITOR = " .. GzTkConstant.AD_ERROR_MONITOR)
end

function Example_1.Test2()
    local json = JsonObject.New()
    json.encode(json, "test", "Example_1")
    print(json:getJsonString())
end

function Example_1.Test3()
    print("pet " .. PetDataDicSystem.GetCurChoosePetId() .. " power " .. PetDataDicSystem.GetPetPowerData(PetDataDicSystem.GetCurChoosePetId()))
end

function Example_1.Test4()
    print("border 1: " .. table.concat({ HeadBorderDataManager.GetBorderSpriteMessageById(1) }, " "))
end
