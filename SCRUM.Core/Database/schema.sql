-- Schema of the SCRUM database (PostgreSQL), with the rows a start needs.
-- Loaded into an empty database: psql -f schema.sql

CREATE TABLE state (
    id integer NOT NULL,
    type integer NOT NULL,          -- State.StateTypes: 0 project, 1 sprint, 2 user story, 3 BLI, 4 task
    name varchar(100) NOT NULL,
    PRIMARY KEY (type, id)
);

CREATE TABLE project (
    id serial PRIMARY KEY,
    state_id integer NOT NULL DEFAULT 1,
    name varchar(200) NOT NULL,
    description text,
    estimation double precision NOT NULL DEFAULT 0,
    progress double precision NOT NULL DEFAULT 0,
    start_date timestamp NOT NULL DEFAULT now(),
    customer varchar(200),
    change timestamp NOT NULL DEFAULT now()
);

CREATE TABLE release (
    id serial PRIMARY KEY,
    project_id integer NOT NULL REFERENCES project ON DELETE CASCADE,
    name varchar(200) NOT NULL,
    description text,
    start_date timestamp NOT NULL,
    end_date timestamp NOT NULL
);

CREATE TABLE sprint (
    id serial PRIMARY KEY,
    release_id integer NOT NULL REFERENCES release ON DELETE CASCADE,
    name varchar(200) NOT NULL,
    description text,
    start_date timestamp NOT NULL,
    end_date timestamp NOT NULL
);

CREATE TABLE user_story (
    id serial PRIMARY KEY,
    sprint_id integer REFERENCES sprint ON DELETE SET NULL,   -- null: not in a sprint
    name varchar(200) NOT NULL,
    description text,
    estimation double precision NOT NULL DEFAULT 0,
    state_id integer NOT NULL DEFAULT 1,
    type integer NOT NULL DEFAULT 0,
    progress double precision NOT NULL DEFAULT 0,
    priority integer NOT NULL DEFAULT 0,
    change timestamp NOT NULL DEFAULT now()
);

CREATE TABLE attachment (
    id serial PRIMARY KEY,
    user_story_id integer NOT NULL REFERENCES user_story ON DELETE CASCADE,
    name varchar(200) NOT NULL,
    path varchar(500) NOT NULL
);

CREATE TABLE bli_type (
    id integer PRIMARY KEY,
    name varchar(100) NOT NULL
);

CREATE TABLE bli (
    id serial PRIMARY KEY,
    user_story_id integer NOT NULL REFERENCES user_story ON DELETE CASCADE,
    name varchar(200) NOT NULL,
    type_id integer NOT NULL REFERENCES bli_type,
    description text,
    state_id integer NOT NULL DEFAULT 1,
    estimation double precision NOT NULL DEFAULT 0,
    progress double precision NOT NULL DEFAULT 0,
    priority integer NOT NULL DEFAULT 0,
    change timestamp NOT NULL DEFAULT now()
);

CREATE TABLE task (
    id serial PRIMARY KEY,
    bli_id integer NOT NULL REFERENCES bli ON DELETE CASCADE,
    name varchar(200) NOT NULL,
    description text,
    estimation double precision NOT NULL DEFAULT 0,
    state_id integer NOT NULL DEFAULT 1,
    progress double precision NOT NULL DEFAULT 0,
    priority integer NOT NULL DEFAULT 0,
    change timestamp NOT NULL DEFAULT now()
);

CREATE TABLE role (
    id integer PRIMARY KEY,         -- the lower the ID, the higher the role
    name varchar(100) NOT NULL,
    team_role boolean NOT NULL
);

CREATE TABLE users (
    id serial PRIMARY KEY,
    login varchar(100) NOT NULL UNIQUE,
    password varchar(200) NOT NULL,
    full_name varchar(200),
    email varchar(200),
    enabled boolean NOT NULL DEFAULT true,
    telephone varchar(50),
    im varchar(100),
    description text,
    default_role_id integer REFERENCES role,
    velocity integer NOT NULL DEFAULT 1
);

CREATE TABLE team (
    id serial PRIMARY KEY,
    project_id integer NOT NULL REFERENCES project ON DELETE CASCADE,
    name varchar(200) NOT NULL
);

CREATE TABLE user_in_role (
    id serial PRIMARY KEY,
    user_id integer NOT NULL REFERENCES users ON DELETE CASCADE,
    role_id integer NOT NULL REFERENCES role,
    team_id integer NOT NULL REFERENCES team ON DELETE CASCADE
);

CREATE TABLE task_user (
    task_id integer NOT NULL REFERENCES task ON DELETE CASCADE,
    user_id integer NOT NULL REFERENCES users ON DELETE CASCADE,
    PRIMARY KEY (task_id, user_id)
);

CREATE TABLE user_settings (
    id serial PRIMARY KEY,
    user_id integer NOT NULL UNIQUE REFERENCES users ON DELETE CASCADE,
    language varchar(20) NOT NULL,
    theme varchar(100) NOT NULL
);

CREATE TABLE user_profile (
    id serial PRIMARY KEY,
    default_role_id integer NOT NULL UNIQUE REFERENCES role
);

CREATE TABLE widget_type (
    id serial PRIMARY KEY,
    name varchar(100) NOT NULL,
    description text,
    enabled boolean NOT NULL DEFAULT true
);

CREATE TABLE widget_right (
    id serial PRIMARY KEY,
    role_id integer NOT NULL REFERENCES role,
    widget_type_id integer NOT NULL REFERENCES widget_type ON DELETE CASCADE,
    can_write boolean NOT NULL DEFAULT false,
    UNIQUE (role_id, widget_type_id)
);

CREATE TABLE widget_tab (
    id serial PRIMARY KEY,
    user_id integer REFERENCES users ON DELETE CASCADE,
    profile_id integer REFERENCES user_profile ON DELETE CASCADE,
    name varchar(100) NOT NULL,
    tab_order integer NOT NULL,
    active boolean NOT NULL DEFAULT false
);

CREATE TABLE widget_column (
    id serial PRIMARY KEY,
    tab_id integer NOT NULL REFERENCES widget_tab ON DELETE CASCADE,
    column_order integer NOT NULL,
    width integer NOT NULL DEFAULT 0
);

CREATE TABLE widget (
    id serial PRIMARY KEY,
    column_id integer NOT NULL REFERENCES widget_column ON DELETE CASCADE,
    widget_type_id integer NOT NULL REFERENCES widget_type,
    widget_order integer NOT NULL,
    user_id integer REFERENCES users ON DELETE CASCADE
);

CREATE TABLE widget_setting (
    widget_id integer NOT NULL REFERENCES widget ON DELETE CASCADE,
    name varchar(100) NOT NULL,
    value text,
    is_default boolean NOT NULL DEFAULT false,
    PRIMARY KEY (widget_id, name, is_default)
);

CREATE TABLE thread (
    id serial PRIMARY KEY,
    text text NOT NULL,
    entity_type varchar(50) NOT NULL,
    entity_id integer NOT NULL
);

CREATE TABLE comment (
    id serial PRIMARY KEY,
    thread_id integer NOT NULL REFERENCES thread ON DELETE CASCADE,
    parent_id integer REFERENCES comment ON DELETE CASCADE,   -- null: a comment of the thread itself
    text text NOT NULL,
    date timestamp NOT NULL,
    user_login varchar(100) NOT NULL REFERENCES users (login) ON UPDATE CASCADE
);

CREATE TABLE work_progress (
    id serial PRIMARY KEY,
    user_id integer NOT NULL REFERENCES users ON DELETE CASCADE,
    task_id integer NOT NULL REFERENCES task ON DELETE CASCADE,
    date timestamp NOT NULL,
    story_points double precision NOT NULL,
    note text
);

CREATE TABLE availability (
    id serial PRIMARY KEY,
    user_id integer NOT NULL REFERENCES users ON DELETE CASCADE,
    from_date timestamp NOT NULL,
    to_date timestamp NOT NULL,
    name varchar(200),
    description text
);

CREATE TABLE daily_scrum (
    id serial PRIMARY KEY,
    user_id integer NOT NULL REFERENCES users ON DELETE CASCADE,
    date timestamp NOT NULL,
    done text,
    planned text,
    problems text
);

INSERT INTO state (type, id, name) VALUES
    (0, 1, 'New'), (0, 2, 'InProgress'), (0, 3, 'Closed'),
    (1, 1, 'Planned'), (1, 2, 'Running'), (1, 3, 'Finished'),
    (2, 1, 'New'), (2, 2, 'InProgress'), (2, 3, 'Done'),
    (3, 1, 'New'), (3, 2, 'InProgress'), (3, 3, 'Done'),
    (4, 1, 'New'), (4, 2, 'InProgress'), (4, 3, 'Done');

INSERT INTO bli_type (id, name) VALUES (1, 'Feature'), (2, 'Defect');

INSERT INTO role (id, name, team_role) VALUES
    (1, 'Administrator', false), (2, 'ProductOwner', true), (3, 'ScrumMaster', true), (4, 'Developer', true);
