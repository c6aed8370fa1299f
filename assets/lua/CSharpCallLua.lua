-- The functions STCSharpCallLua.ReloadLua binds, in their plainest working form.
CSharpCallLua = {}
local M = CSharpCallLua
local listeners = {}

M.netWaits = {}

function M.AddListener(id, fn)
  listeners[id] = listeners[id] or {}
  table.insert(listeners[id], fn)
end

function M.RemoveListener(id, fn)
  for i, f in ipairs(listeners[id] or {}) do
    if f == fn then table.remove(listeners[id], i) return end
  end
end

local function dispatch(id, ...)
  for _, fn in ipairs({ table.unpack(listeners[id] or {}) }) do fn(...) end
end

function M.PostEvent(strMsgId, strValue) dispatch(strMsgId, strValue) end
function M.Toast(strMsg) print('[Toast] ' .. tostring(strMsg)) end
function M.ToastError(strMsg) print('[ToastError] ' .. tostring(strMsg)) end
function M.Log(strMsg) print('[Log] ' .. tostring(strMsg)) end

function M.ShowUI(strUIName, ...)
  print('[ShowUI] ' .. tostring(strUIName))
  dispatch('ShowUI', strUIName, ...)
end

function M.NetDisconnect(isReConnect) dispatch('NetDisconnect', isReConnect) end
function M.RemoveNetWait(strMsgID) M.netWaits[strMsgID] = nil end
function M.RemoveAllNetWait() M.netWaits = {} end

local PlayerPrefs = CS.UnityEngine.PlayerPrefs
function M.ResolutionLV() return PlayerPrefs.GetInt('ResolutionLV', 1) end
function M.GameFps() return PlayerPrefs.GetInt('GameFps', 60) end
function M.IsEnglish()
  local lang = PlayerPrefs.GetString('LANGUAGE_SELECT', '0')
  if lang == '0' then lang = CS.UnityEngine.Application.systemLanguage:ToString() end
  return lang == 'English'
end

function M.DictionaryToTable(dic)
  local t = {}
  for k, v in pairs(dic) do t[k] = v end
  M.table = t
  return t
end

function M.SendIAPVerify(strData) dispatch('SendIAPVerify', strData) end

function M.OnApplicationFocus(focusState) dispatch('OnApplicationFocus', focusState) end
function M.OnApplicationPause(pauseState) dispatch('OnApplicationPause', pauseState) end
function M.OnApplicationQuit() dispatch('OnApplicationQuit') end

function M.LuaWillRestart()
  dispatch('LuaWillRestart')
  listeners = {}
end

-- The fight: a single-player game and replays run on the fight logic.
function M.EnterSingleMode()
  M.singleMode = true
  dispatch('EnterSingleMode')
end

function M.PlayReplay(strJson)
  M.replayJson = strJson
  M.replayResult = CS.Game.GameManager.RunLogic(strJson)
end

function M.ReplayJson() return M.replayJson end

function M.WriteJson(strPath)
  local f = assert(io.open(strPath, 'w'))
  f:write(M.replayJson or '')
  f:close()
end

function M.GetGameData() return M.gameData end
function M.GetInputController() return M.inputControllers end

-- The passport server's region list: a button per region on the launch layer. The choice is kept for the
-- next launch and ends the launch's wait for a server platform.
function M.ShowHallList(strData)
  local GameObject = CS.UnityEngine.GameObject
  local hall = GameObject('HallList')
  hall.transform:SetParent(GameObject.Find('UIRoot/LuanchLayer').transform, false)
  print('[ShowHallList] choose a region:')
  for _, region in pairs(CS.MiniJSONXLua.Json.Deserialize(strData)) do
    local plat = region.plat
    local button = GameObject(region.name)
    button.transform:SetParent(hall.transform, false)
    button:AddComponent(typeof(CS.UnityEngine.UI.Button)).onClick:AddListener(function()
      CS.UnityEngine.PlayerPrefs.SetInt('Setting.DEFAULT_SERVER_PLAT_TYPE', plat)
      CS.Setting.SERVER_PLAT_TYPE = plat
      GameObject.Destroy(hall)
    end)
    print('  ' .. region.name)
  end
end

return M
